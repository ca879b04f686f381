using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// Chooses the JPK_VAT schema version in force for a period start: 1 before 2017, 2 during
    /// 2017, 3 from 2018. The recent schema gives 3 for any date.
    /// </summary>
    public class JpkSchemaChooser
    {
        public JpkSchemaChooser(DateTime startDate, bool useRecentSchema)
        {
            if (useRecentSchema || startDate >= new DateTime(2018, 1, 1))
            {
                SchemaVersion = 3;
            }
            else if (startDate >= new DateTime(2017, 1, 1))
            {
                SchemaVersion = 2;
            }
            else
            {
                SchemaVersion = 1;
            }
        }

        public int SchemaVersion { get; }
    }
}

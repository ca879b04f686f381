namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class JPK_VAT_Serializer
    {
        private readonly JpkSchemaChooser schemaChooser;

        public JPK_VAT_Serializer(JpkSchemaChooser schemaChooser)
        {
            this.schemaChooser = schemaChooser;
        }

        public int SchemaVersion => schemaChooser.SchemaVersion;
    }
}

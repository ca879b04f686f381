using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class DatePeriod
    {
        public DatePeriod(string name, DateTime startDate, DateTime endDate)
        {
            Name = name;
            StartDate = startDate;
            EndDate = endDate;
        }

        public string Name { get; }

        public DateTime StartDate { get; }

        public DateTime EndDate { get; }
    }
}

using System.Collections.Generic;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public interface IArchivalPathSettings
    {
        List<ArchivalPath> ArchivalPathList { get; set; }

        void Save();
    }
}

using System;
using System.Collections.Generic;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class ExportParamsListEventArgs : EventArgs
    {
        public List<JpkExportParams> ExportParamsList { get; set; }
    }
}

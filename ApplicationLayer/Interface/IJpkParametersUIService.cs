using System;
using PrilaDex.JPK.ApplicationLayer.Domain;

namespace PrilaDex.JPK.ApplicationLayer.Interface
{
    public interface IJpkParametersUIService
    {
        event EventHandler<ExportParamsListEventArgs> ExportParamsReady;

        bool IsParamsWindowVisible { get; }

        void ShowParamsWindow(JpkParamsViewArgs args);

        void HideParamsWindow();
    }
}

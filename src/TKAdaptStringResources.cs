using System.Resources;


namespace TKAdapterPC
{
    /// <summary>
    /// Gives the texts of TKAdaptStringResources.resx, embedded as TKAdapterPC.TKAdaptStringResources.
    /// </summary>
    internal static class TKAdaptStringResources
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager(typeof(TKAdaptStringResources));
    }
}

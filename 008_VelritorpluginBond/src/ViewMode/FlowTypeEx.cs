namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// Flows of this plugin that the shared FlowType does not list; a member is cast to FlowType,
    /// so the values start past FlowType's own members.
    /// </summary>
    public enum FlowTypeEx
    {
        AddTrusteeAccount = 1000,
    }
}

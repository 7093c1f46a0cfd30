namespace AudioRendererChanger
{
    /// <summary>
    /// Ids of the controls on the active window that the plugin writes into
    /// </summary>
    public enum REPLACEMENT_CONTROLS
    {
        OSD_LABEL = 6996
    }
}

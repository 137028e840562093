namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// What the project form does: create a project, edit the current one, or save it under a new name.
    /// </summary>
    public enum FormActionType
    {
        New,
        Edit,
        SaveAs,
    }
}

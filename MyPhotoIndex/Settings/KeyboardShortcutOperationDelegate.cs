namespace MyPhotoIndex.Settings
{
    /// <summary>
    /// An operation a keyboard shortcut runs.
    /// </summary>
    public delegate void KeyboardShortcutOperationDelegate();
}

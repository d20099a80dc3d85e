namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Buttons an alert dialog offers.
    /// </summary>
    public enum AlertDialogButtonOptions
    {
        OkCancel,
        Ok
    }
}

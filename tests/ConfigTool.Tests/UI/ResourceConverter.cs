namespace UI
{
    /// <summary>
    /// Test double for the UI's ResourceConverter, which reads the WPF application's resources:
    /// here every resource ID stands for itself, so written text shows which ID was used.
    /// </summary>
    public static class ResourceConverter
    {
        public static string LocalResourceConvert(string id)
        {
            return id;
        }
    }
}

namespace NorvoNo
{
    public static class UITestBuildOptions
    {
        // Values are overwritten at build-time. Do not change the value in this file.
        public static string EnvironmentName = "EnvironmentNamePlaceholder";
    }
}

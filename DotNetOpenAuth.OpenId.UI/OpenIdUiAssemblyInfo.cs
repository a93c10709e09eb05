using System.Reflection;

[assembly: AssemblyVersion(OpenIdUiAssemblyInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(OpenIdUiAssemblyInfo.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(OpenIdUiAssemblyInfo.AssemblyInformationalVersion)]
[assembly: AssemblyTitle(OpenIdUiAssemblyInfo.AssemblyTitle)]
[assembly: AssemblyProduct(OpenIdUiAssemblyInfo.AssemblyProduct)]

internal sealed class OpenIdUiAssemblyInfo {
    internal const string AssemblyVersion = "4.3";
    internal const string AssemblyFileVersion = "4.3.1.13153";
    internal const string AssemblyInformationalVersion = "4.3.1+build.13153.6a2f24b684";
    internal const string AssemblyTitle = "DotNetOpenAuth.OpenId.UI";
    internal const string AssemblyProduct = "DotNetOpenAuth";

    private OpenIdUiAssemblyInfo() {
    }
}

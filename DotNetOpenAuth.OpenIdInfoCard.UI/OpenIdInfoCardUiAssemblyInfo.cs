using System.Reflection;

[assembly: AssemblyVersion(OpenIdInfoCardUiAssemblyInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(OpenIdInfoCardUiAssemblyInfo.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(OpenIdInfoCardUiAssemblyInfo.AssemblyInformationalVersion)]
[assembly: AssemblyTitle(OpenIdInfoCardUiAssemblyInfo.AssemblyTitle)]
[assembly: AssemblyProduct(OpenIdInfoCardUiAssemblyInfo.AssemblyProduct)]

internal sealed class OpenIdInfoCardUiAssemblyInfo {
    internal const string AssemblyVersion = "4.3";
    internal const string AssemblyFileVersion = "4.3.1.13153";
    internal const string AssemblyInformationalVersion = "4.3.1+build.13153.6a2f24b684";
    internal const string AssemblyTitle = "DotNetOpenAuth.OpenIdInfoCard.UI";
    internal const string AssemblyProduct = "DotNetOpenAuth";

    private OpenIdInfoCardUiAssemblyInfo() {
    }
}

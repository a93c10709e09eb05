using System.Reflection;

[assembly: AssemblyVersion(RelyingPartyUiAssemblyInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(RelyingPartyUiAssemblyInfo.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(RelyingPartyUiAssemblyInfo.AssemblyInformationalVersion)]
[assembly: AssemblyTitle(RelyingPartyUiAssemblyInfo.AssemblyTitle)]
[assembly: AssemblyProduct(RelyingPartyUiAssemblyInfo.AssemblyProduct)]

internal sealed class RelyingPartyUiAssemblyInfo {
    internal const string AssemblyVersion = "4.3";
    internal const string AssemblyFileVersion = "4.3.1.13153";
    internal const string AssemblyInformationalVersion = "4.3.1+build.13153.6a2f24b684";
    internal const string AssemblyTitle = "DotNetOpenAuth.OpenId.RelyingParty.UI";
    internal const string AssemblyProduct = "DotNetOpenAuth";

    private RelyingPartyUiAssemblyInfo() {
    }
}

using System;
using System.Linq;
using System.Reflection;
using Xunit;

public class VersionStampTests
{
    [Theory]
    [InlineData("DotNetOpenAuth.OpenId.UI")]
    [InlineData("DotNetOpenAuth.OpenIdInfoCard.UI")]
    [InlineData("DotNetOpenAuth.OpenId.RelyingParty.UI")]
    public void EachAssemblyCarriesTheConstantsOfItsOwnClass(string title)
    {
        Assembly assembly = Assembly.Load(title);
        // Single throws unless the assembly defines exactly one type.
        Type info = assembly.GetTypes().Single();
        // GetRawConstantValue reads a const field's value from metadata; to be found here, the
        // constants must be static and non-public.
        Func<string, object> constant = name => info.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();

        Assert.Equal(new Version(4, 3, 0, 0), assembly.GetName().Version);
        Assert.Equal(constant("AssemblyFileVersion"), assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
        Assert.Equal(constant("AssemblyInformationalVersion"), assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
        Assert.Equal(title, constant("AssemblyTitle"));
        Assert.Equal(title, assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title);
        Assert.Equal(constant("AssemblyProduct"), assembly.GetCustomAttribute<AssemblyProductAttribute>().Product);
    }
}

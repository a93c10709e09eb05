/*
 * Checks that MetadataResources exposes 22 non-empty public static string properties, that
 * DisplayAttribute can look a name up through it, and that an unsupported culture falls back to
 * the neutral text.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MySql.Web.Extension.Resources;
using Xunit;

public class MetadataResourcesTests
{
    public class UserProfile
    {
        /// <summary>
        /// DisplayAttribute.GetName reads the public static property that Name names on
        /// ResourceType, here the UserProfile_UserName text.
        /// </summary>
        [Display(Name = "UserProfile_UserName", ResourceType = typeof(MetadataResources))]
        public string UserName { get; set; }
    }

    [Fact]
    public void EveryPropertyReadsItsEmbeddedText()
    {
        PropertyInfo[] properties = typeof(MetadataResources).GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Where(p => p.PropertyType == typeof(string)).ToArray();
        Assert.Equal(22, properties.Length);
        Assert.All(properties, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
        Assert.Equal("Role name", MetadataResources.Role_RoleName);
        Assert.Equal("Password salt", MetadataResources.Membership_PasswordSalt);
    }

    [Fact]
    public void DisplayAttributeReadsTheNameThroughTheClass()
    {
        var display = typeof(UserProfile).GetProperty("UserName").GetCustomAttribute<DisplayAttribute>();
        Assert.Equal("User name", display.GetName());
    }

    [Fact]
    public void CultureWithoutResourcesFallsBackToTheNeutralText()
    {
        MetadataResources.Culture = new CultureInfo("fr-FR");
        try
        {
            Assert.Equal("Confirmation token", MetadataResources.Membership_ConfirmationToken);
        }
        finally
        {
            // Culture is static, so it is reset in finally to keep later tests from reading under
            // fr-FR.
            MetadataResources.Culture = null;
        }
    }
}

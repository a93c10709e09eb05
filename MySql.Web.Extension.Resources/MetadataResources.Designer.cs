namespace MySql.Web.Extension.Resources {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	public class MetadataResources {

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal MetadataResources() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MySql.Web.Extension.Resources.MetadataResources", typeof(MetadataResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		public static string Membership_ConfirmationToken {
			get {
				return ResourceManager.GetString("Membership_ConfirmationToken", resourceCulture);
			}
		}

		public static string Membership_CreateDate {
			get {
				return ResourceManager.GetString("Membership_CreateDate", resourceCulture);
			}
		}

		public static string Membership_IsConfirmed {
			get {
				return ResourceManager.GetString("Membership_IsConfirmed", resourceCulture);
			}
		}

		public static string Membership_LastPasswordFailureDate {
			get {
				return ResourceManager.GetString("Membership_LastPasswordFailureDate", resourceCulture);
			}
		}

		public static string Membership_Password {
			get {
				return ResourceManager.GetString("Membership_Password", resourceCulture);
			}
		}

		public static string Membership_PasswordChangedDate {
			get {
				return ResourceManager.GetString("Membership_PasswordChangedDate", resourceCulture);
			}
		}

		public static string Membership_PasswordFailuresSinceLastSuccess {
			get {
				return ResourceManager.GetString("Membership_PasswordFailuresSinceLastSuccess", resourceCulture);
			}
		}

		public static string Membership_PasswordSalt {
			get {
				return ResourceManager.GetString("Membership_PasswordSalt", resourceCulture);
			}
		}

		public static string Membership_PasswordVerificationToken {
			get {
				return ResourceManager.GetString("Membership_PasswordVerificationToken", resourceCulture);
			}
		}

		public static string Membership_PasswordVerificationTokenExpirationDate {
			get {
				return ResourceManager.GetString("Membership_PasswordVerificationTokenExpirationDate", resourceCulture);
			}
		}

		public static string Membership_UserId {
			get {
				return ResourceManager.GetString("Membership_UserId", resourceCulture);
			}
		}

		public static string OAuthMembership_Provider {
			get {
				return ResourceManager.GetString("OAuthMembership_Provider", resourceCulture);
			}
		}

		public static string OAuthMembership_ProviderUserId {
			get {
				return ResourceManager.GetString("OAuthMembership_ProviderUserId", resourceCulture);
			}
		}

		public static string OAuthMembership_UserId {
			get {
				return ResourceManager.GetString("OAuthMembership_UserId", resourceCulture);
			}
		}

		public static string OAuthToken_Secret {
			get {
				return ResourceManager.GetString("OAuthToken_Secret", resourceCulture);
			}
		}

		public static string OAuthToken_Token {
			get {
				return ResourceManager.GetString("OAuthToken_Token", resourceCulture);
			}
		}

		public static string Role_RoleId {
			get {
				return ResourceManager.GetString("Role_RoleId", resourceCulture);
			}
		}

		public static string Role_RoleName {
			get {
				return ResourceManager.GetString("Role_RoleName", resourceCulture);
			}
		}

		public static string UserProfile_UserId {
			get {
				return ResourceManager.GetString("UserProfile_UserId", resourceCulture);
			}
		}

		public static string UserProfile_UserName {
			get {
				return ResourceManager.GetString("UserProfile_UserName", resourceCulture);
			}
		}

		public static string UsersInRoles_RoleId {
			get {
				return ResourceManager.GetString("UsersInRoles_RoleId", resourceCulture);
			}
		}

		public static string UsersInRoles_UserId {
			get {
				return ResourceManager.GetString("UsersInRoles_UserId", resourceCulture);
			}
		}
	}
}

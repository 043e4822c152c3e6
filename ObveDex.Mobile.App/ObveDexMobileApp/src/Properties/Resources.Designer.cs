namespace ObveDex.Mobile.App.Properties {
    using System;

    /// <summary>
    ///   The program's strings (Properties/Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   This menu is already in My Menu.
        /// </summary>
        internal static string ErrorMyMenuAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorMyMenuAlreadyExist", resourceCulture);
            }
        }

        /// <summary>
        ///   My Menu holds at most 15 items.
        /// </summary>
        internal static string ErrorMyMenuOverItem {
            get {
                return ResourceManager.GetString("ErrorMyMenuOverItem", resourceCulture);
            }
        }

        /// <summary>
        ///   My Menu (*.xml)|*.xml
        /// </summary>
        internal static string MyMenuFileFilter {
            get {
                return ResourceManager.GetString("MyMenuFileFilter", resourceCulture);
            }
        }

        /// <summary>
        ///   Basic
        /// </summary>
        internal static string PackageBasic {
            get {
                return ResourceManager.GetString("PackageBasic", resourceCulture);
            }
        }

        /// <summary>
        ///   Form control
        /// </summary>
        internal static string PackageFormctrl {
            get {
                return ResourceManager.GetString("PackageFormctrl", resourceCulture);
            }
        }

        /// <summary>
        ///   Basic + Form control
        /// </summary>
        internal static string PackageBasicFormctrl {
            get {
                return ResourceManager.GetString("PackageBasicFormctrl", resourceCulture);
            }
        }

        /// <summary>
        ///   Basic + Form control V4
        /// </summary>
        internal static string PackageBasicFormctrlV4 {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlV4", resourceCulture);
            }
        }

        /// <summary>
        ///   The file is not a My Menu file.
        /// </summary>
        internal static string WarMes_NotMyMenuFormat {
            get {
                return ResourceManager.GetString("WarMes_NotMyMenuFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   No pass code can be accepted: this program holds no licence.
        /// </summary>
        internal static string WarMes_PassCodeNotAccepted {
            get {
                return ResourceManager.GetString("WarMes_PassCodeNotAccepted", resourceCulture);
            }
        }

        /// <summary>
        ///   ObveDex Mobile
        /// </summary>
        internal static string TitleMain {
            get {
                return ResourceManager.GetString("TitleMain", resourceCulture);
            }
        }

        /// <summary>
        ///   Menu
        /// </summary>
        internal static string MenuMain {
            get {
                return ResourceManager.GetString("MenuMain", resourceCulture);
            }
        }

        /// <summary>
        ///   My Menu...
        /// </summary>
        internal static string MenuMyMenuEdit {
            get {
                return ResourceManager.GetString("MenuMyMenuEdit", resourceCulture);
            }
        }

        /// <summary>
        ///   About...
        /// </summary>
        internal static string MenuAbout {
            get {
                return ResourceManager.GetString("MenuAbout", resourceCulture);
            }
        }

        /// <summary>
        ///   Exit
        /// </summary>
        internal static string MenuExit {
            get {
                return ResourceManager.GetString("MenuExit", resourceCulture);
            }
        }

        /// <summary>
        ///   Survey
        /// </summary>
        internal static string CategorySurvey {
            get {
                return ResourceManager.GetString("CategorySurvey", resourceCulture);
            }
        }

        /// <summary>
        ///   Stakeout
        /// </summary>
        internal static string CategoryStakeout {
            get {
                return ResourceManager.GetString("CategoryStakeout", resourceCulture);
            }
        }

        /// <summary>
        ///   COGO
        /// </summary>
        internal static string CategoryCogo {
            get {
                return ResourceManager.GetString("CategoryCogo", resourceCulture);
            }
        }

        /// <summary>
        ///   My Menu
        /// </summary>
        internal static string CategoryMyMenu {
            get {
                return ResourceManager.GetString("CategoryMyMenu", resourceCulture);
            }
        }

        /// <summary>
        ///   Back
        /// </summary>
        internal static string ButtonBack {
            get {
                return ResourceManager.GetString("ButtonBack", resourceCulture);
            }
        }
    }
}

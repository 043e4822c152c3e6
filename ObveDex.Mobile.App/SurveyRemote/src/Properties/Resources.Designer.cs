namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して、.ResX ファイルから自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に 
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Draw_Height {
            get {
                return ResourceManager.GetString("Draw_Height", resourceCulture);
            }
        }
        
        internal static string Draw_HeightTarget {
            get {
                return ResourceManager.GetString("Draw_HeightTarget", resourceCulture);
            }
        }
        
        internal static string Help_Continuance {
            get {
                return ResourceManager.GetString("Help_Continuance", resourceCulture);
            }
        }
        
        internal static string Help_Height_Back {
            get {
                return ResourceManager.GetString("Help_Height_Back", resourceCulture);
            }
        }
        
        internal static string Help_Height_Calc {
            get {
                return ResourceManager.GetString("Help_Height_Calc", resourceCulture);
            }
        }
        
        internal static string Help_Height_RefPoint {
            get {
                return ResourceManager.GetString("Help_Height_RefPoint", resourceCulture);
            }
        }
        
        internal static string Help_Radiation {
            get {
                return ResourceManager.GetString("Help_Radiation", resourceCulture);
            }
        }
        
        internal static string Items_rGD {
            get {
                return ResourceManager.GetString("Items_rGD", resourceCulture);
            }
        }
        
        internal static string Items_rHA {
            get {
                return ResourceManager.GetString("Items_rHA", resourceCulture);
            }
        }
        
        internal static string Items_rHD {
            get {
                return ResourceManager.GetString("Items_rHD", resourceCulture);
            }
        }
        
        internal static string Items_rSD {
            get {
                return ResourceManager.GetString("Items_rSD", resourceCulture);
            }
        }
        
        internal static string Items_rVD {
            get {
                return ResourceManager.GetString("Items_rVD", resourceCulture);
            }
        }
        
        internal static string Items_rVP {
            get {
                return ResourceManager.GetString("Items_rVP", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        internal static string Measure_Message {
            get {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteAllData {
            get {
                return ResourceManager.GetString("QueMes_DeleteAllData", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteSelectedData {
            get {
                return ResourceManager.GetString("QueMes_DeleteSelectedData", resourceCulture);
            }
        }
        
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        internal static string TitleSurveyRDM {
            get {
                return ResourceManager.GetString("TitleSurveyRDM", resourceCulture);
            }
        }
        
        internal static string TitleSurveyREM {
            get {
                return ResourceManager.GetString("TitleSurveyREM", resourceCulture);
            }
        }
        
        internal static string TitleSurveyRemote {
            get {
                return ResourceManager.GetString("TitleSurveyRemote", resourceCulture);
            }
        }
        
        internal static string View_Button_Calc {
            get {
                return ResourceManager.GetString("View_Button_Calc", resourceCulture);
            }
        }
        
        internal static string View_Button_Delete {
            get {
                return ResourceManager.GetString("View_Button_Delete", resourceCulture);
            }
        }
        
        internal static string View_Button_Edit {
            get {
                return ResourceManager.GetString("View_Button_Edit", resourceCulture);
            }
        }
        
        internal static string View_Button_Survey {
            get {
                return ResourceManager.GetString("View_Button_Survey", resourceCulture);
            }
        }
        
        internal static string View_EndPoint {
            get {
                return ResourceManager.GetString("View_EndPoint", resourceCulture);
            }
        }
        
        internal static string View_Height {
            get {
                return ResourceManager.GetString("View_Height", resourceCulture);
            }
        }
        
        internal static string View_InstPoint {
            get {
                return ResourceManager.GetString("View_InstPoint", resourceCulture);
            }
        }
        
        internal static string View_StartPoint {
            get {
                return ResourceManager.GetString("View_StartPoint", resourceCulture);
            }
        }
        
        internal static string View_VA {
            get {
                return ResourceManager.GetString("View_VA", resourceCulture);
            }
        }
        
        internal static string WarMes_OverRange {
            get {
                return ResourceManager.GetString("WarMes_OverRange", resourceCulture);
            }
        }
        
        internal static string WarMes_SameCoordObserved {
            get {
                return ResourceManager.GetString("WarMes_SameCoordObserved", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectDeleteData {
            get {
                return ResourceManager.GetString("WarMes_SelectDeleteData", resourceCulture);
            }
        }
        
        internal static string WarMes_StationSetupClearSurveyData {
            get {
                return ResourceManager.GetString("WarMes_StationSetupClearSurveyData", resourceCulture);
            }
        }
    }
}

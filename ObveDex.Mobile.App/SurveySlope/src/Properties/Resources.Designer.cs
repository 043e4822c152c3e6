namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスによって自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集してから、プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを
        ///   返します。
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
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        /// <summary>
        ///   「スライス観測」のヘルプメッセージを入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_SelectDeleteData {
            get {
                return ResourceManager.GetString("Help_SelectDeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプ の終点となる点を選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_SelectEnd {
            get {
                return ResourceManager.GetString("Help_SelectEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプ の起点となる点を選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_SelectStart {
            get {
                return ResourceManager.GetString("Help_SelectStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプ スライス観測する周辺点を選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_SelectSurround {
            get {
                return ResourceManager.GetString("Help_SelectSurround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ListView_Column_Column に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   結果 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測完了ボタンを押してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Measure_Message {
            get {
                return ResourceManager.GetString("Measure_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_Record {
            get {
                return ResourceManager.GetString("Mes_Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全て削除しますがよろしいですか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeleteAllData {
            get {
                return ResourceManager.GetString("QueMes_DeleteAllData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したデータを削除しますがよろしいですか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeleteSelectedData {
            get {
                return ResourceManager.GetString("QueMes_DeleteSelectedData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   観測を終了しますがよろしいですか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スライス観測 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleSurveySlope {
            get {
                return ResourceManager.GetString("TitleSurveySlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   水平面積 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Areas2D {
            get {
                return ResourceManager.GetString("View_Areas2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   傾斜面積 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Areas3D {
            get {
                return ResourceManager.GetString("View_Areas3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   計算 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Calc {
            get {
                return ResourceManager.GetString("View_Button_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Delete {
            get {
                return ResourceManager.GetString("View_Button_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Edit {
            get {
                return ResourceManager.GetString("View_Button_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   記録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Record {
            get {
                return ResourceManager.GetString("View_Button_Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   四角形 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Square {
            get {
                return ResourceManager.GetString("View_Square", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高さのデータがありません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotHeightData {
            get {
                return ResourceManager.GetString("WarMes_NotHeightData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   斜面は地表を表すため、周辺点の観測データは、同時に3点以上必要です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectAtLeastThreePoints {
            get {
                return ResourceManager.GetString("WarMes_SelectAtLeastThreePoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除するデータを選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectDeleteData {
            get {
                return ResourceManager.GetString("WarMes_SelectDeleteData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   周辺点を選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectSurround {
            get {
                return ResourceManager.GetString("WarMes_SelectSurround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   機械点は設定されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_StationSetup {
            get {
                return ResourceManager.GetString("WarMes_StationSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スライス観測は２点方式の器械点が必要です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_StationSetup3D {
            get {
                return ResourceManager.GetString("WarMes_StationSetup3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新しい器械点を設置しましたので、現在保持しております観測結果は全て削除されます。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_StationSetupClearSurveyData {
            get {
                return ResourceManager.GetString("WarMes_StationSetupClearSurveyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   三角形の４番目の周辺点を選択する時点でのデータがありません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_TriangleIsNotFull {
            get {
                return ResourceManager.GetString("WarMes_TriangleIsNotFull", resourceCulture);
            }
        }
    }
}

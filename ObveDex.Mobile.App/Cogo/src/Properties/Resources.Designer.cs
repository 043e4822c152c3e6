namespace ObveDex.Mobile.App.Properties {
    using System;
    
    
    /// <summary>
    ///   文字列などをローカライズするための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションと共に ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                // The ResourceManager is created lazily on first use and cached; if two threads
                // race here, at worst two instances are built and one is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup のカレント スレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // A null culture makes each lookup use the current thread's CurrentUICulture.
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   angled の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AngledHa {
            get {
                return ResourceManager.GetString("AngledHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   angle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string AngleHa {
            get {
                return ResourceManager.GetString("AngleHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   cogoRoad に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CogoRoad {
            get {
                // GetObject returns null when the resource is missing, and the cast then yields a
                // null Bitmap.
                object obj = ResourceManager.GetObject("CogoRoad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Definition Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefinitionLine {
            get {
                return ResourceManager.GetString("DefinitionLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1:Definition Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefinitionLine1 {
            get {
                return ResourceManager.GetString("DefinitionLine1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2:Definition Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string DefinitionLine2 {
            get {
                return ResourceManager.GetString("DefinitionLine2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A1 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_A1 {
            get {
                return ResourceManager.GetString("Draw_A1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A3 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_A3 {
            get {
                return ResourceManager.GetString("Draw_A3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ang の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Ang {
            get {
                return ResourceManager.GetString("Draw_Ang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CrossPoint の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_CrossPoint {
            get {
                return ResourceManager.GetString("Draw_CrossPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   dHA の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_dHA {
            get {
                return ResourceManager.GetString("Draw_dHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HA の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_HA {
            get {
                return ResourceManager.GetString("Draw_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ofs の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Ofs {
            get {
                return ResourceManager.GetString("Draw_Ofs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pt の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Point {
            get {
                return ResourceManager.GetString("Draw_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   R1 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_R1 {
            get {
                return ResourceManager.GetString("Draw_R1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   R2 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_R2 {
            get {
                return ResourceManager.GetString("Draw_R2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Start as-built before setting the coordinates and height の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_NotStartAsBuild {
            get {
                return ResourceManager.GetString("ErrMes_NotStartAsBuild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hd(P1-P2) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HdFromP1ToP2 {
            get {
                return ResourceManager.GetString("HdFromP1ToP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hd(P1-P3) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string HdFromP1ToP3 {
            get {
                return ResourceManager.GetString("HdFromP1ToP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   dHA の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_AngleDistance_dHA {
            get {
                return ResourceManager.GetString("Help_AngleDistance_dHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HA の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_AngleDistance_HA {
            get {
                return ResourceManager.GetString("Help_AngleDistance_HA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the coordinates and height of the geometry containing the point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_Area_SelectCoord {
            get {
                return ResourceManager.GetString("Help_Area_SelectCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Circle-Circle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_CircleCircle {
            get {
                return ResourceManager.GetString("Help_CircleCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Intersection-Offset の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_IntersectionOffset {
            get {
                return ResourceManager.GetString("Help_IntersectionOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Offset-Angle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineAngle {
            get {
                return ResourceManager.GetString("Help_LineAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Circle(P2) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineCircleP2 {
            get {
                return ResourceManager.GetString("Help_LineCircleP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Circle(P3) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineCircleP3 {
            get {
                return ResourceManager.GetString("Help_LineCircleP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Coordsの型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineCoord {
            get {
                return ResourceManager.GetString("Help_LineCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Coords の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineCoord2 {
            get {
                return ResourceManager.GetString("Help_LineCoord2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Coords の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineCoord3 {
            get {
                return ResourceManager.GetString("Help_LineCoord3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Cal Line-Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_LineLine {
            get {
                return ResourceManager.GetString("Help_LineLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   -Offset Length の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Help_OffsetLength {
            get {
                return ResourceManager.GetString("Help_OffsetLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   includeAngle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string includeAngle {
            get {
                return ResourceManager.GetString("includeAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   List の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Column の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Results の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Map の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select a point. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_CogoRoad {
            get {
                return ResourceManager.GetString("Mes_CogoRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select a point whose coordinates and height are known. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_CogoRoadOffset {
            get {
                return ResourceManager.GetString("Mes_CogoRoadOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select a point whose coordinates are known. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Mes_RoadOffsetCoord {
            get {
                return ResourceManager.GetString("Mes_RoadOffsetCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Point-Cal の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string Point_Calc {
            get {
                return ResourceManager.GetString("Point_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Will you delete all data? の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeleteAllData {
            get {
                return ResourceManager.GetString("QueMes_DeleteAllData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Do you wish to delete the surveyed points forming the area? の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_DeletePntForArea {
            get {
                return ResourceManager.GetString("QueMes_DeletePntForArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Do you wish to end coordinate geometry surveying? の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sd(P1-P2) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string SdFromP1ToP21 {
            get {
                return ResourceManager.GetString("SdFromP1ToP21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Area の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleArea {
            get {
                return ResourceManager.GetString("TitleArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Results の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleCalcResult {
            get {
                return ResourceManager.GetString("TitleCalcResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Raw Point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleCoord2Raw {
            get {
                return ResourceManager.GetString("TitleCoord2Raw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Offset の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersection {
            get {
                return ResourceManager.GetString("TitleIntersection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Cal Intersection - Line Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersection2L {
            get {
                return ResourceManager.GetString("TitleIntersection2L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Intersertion - 4 Points の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersection4P {
            get {
                return ResourceManager.GetString("TitleIntersection4P", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Cal Intersection - Circle Circle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersectionCC {
            get {
                return ResourceManager.GetString("TitleIntersectionCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Cal Intersection - Line Circle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersectionCL {
            get {
                return ResourceManager.GetString("TitleIntersectionCL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Cal Intersection - LP Offset の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersectionPT {
            get {
                return ResourceManager.GetString("TitleIntersectionPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Intersertion - Intersection の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleIntersectionResult {
            get {
                return ResourceManager.GetString("TitleIntersectionResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Point-Point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleOffsetPoint {
            get {
                return ResourceManager.GetString("TitleOffsetPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Cal Offset - 2Point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleOffsetPointResult {
            get {
                return ResourceManager.GetString("TitleOffsetPointResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Coord To Raw の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleRaw2Coord {
            get {
                return ResourceManager.GetString("TitleRaw2Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Exchange Raw Coords の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleRawCoordExchange {
            get {
                return ResourceManager.GetString("TitleRawCoordExchange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Raw Coordinate Exchange の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleRawCoordExchangeResult {
            get {
                return ResourceManager.GetString("TitleRawCoordExchangeResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Reference Coords の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleRoadRefPoint {
            get {
                return ResourceManager.GetString("TitleRoadRefPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COGO-Road Offset の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string TitleRoadWidthStake {
            get {
                return ResourceManager.GetString("TitleRoadWidthStake", resourceCulture);
            }
        }
        
        /// <summary>
        ///   chains/lks の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string UnitStr {
            get {
                return ResourceManager.GetString("UnitStr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vd(P1-P2) の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string VdFromP1ToP21 {
            get {
                return ResourceManager.GetString("VdFromP1ToP21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A1: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_AngleA1 {
            get {
                return ResourceManager.GetString("View_AngleA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A3: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_AngleA3 {
            get {
                return ResourceManager.GetString("View_AngleA3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_AngleColon {
            get {
                return ResourceManager.GetString("View_AngleColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   dHA: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_AngledHA {
            get {
                return ResourceManager.GetString("View_AngledHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HA: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_AngleHA {
            get {
                return ResourceManager.GetString("View_AngleHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Areas の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Areas {
            get {
                return ResourceManager.GetString("View_Areas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Calc の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Calc {
            get {
                return ResourceManager.GetString("View_Button_Calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   End の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_End {
            get {
                return ResourceManager.GetString("View_Button_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Next の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Button_Next {
            get {
                return ResourceManager.GetString("View_Button_Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Center の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CenterP1 {
            get {
                return ResourceManager.GetString("View_CenterP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   End の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CenterP2 {
            get {
                return ResourceManager.GetString("View_CenterP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Center の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CenterP3 {
            get {
                return ResourceManager.GetString("View_CenterP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CL Length の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CLLength {
            get {
                return ResourceManager.GetString("View_CLLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CL Length: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CLLengthColon {
            get {
                return ResourceManager.GetString("View_CLLengthColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Center Point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CoordCenger {
            get {
                return ResourceManager.GetString("View_CoordCenger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P1: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CoordP1 {
            get {
                return ResourceManager.GetString("View_CoordP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P2: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CoordP2 {
            get {
                return ResourceManager.GetString("View_CoordP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P3: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CoordP3 {
            get {
                return ResourceManager.GetString("View_CoordP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P4: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CoordP4 {
            get {
                return ResourceManager.GetString("View_CoordP4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cumulative の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_CumulativeDist {
            get {
                return ResourceManager.GetString("View_CumulativeDist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Distance の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Distance {
            get {
                return ResourceManager.GetString("View_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dist: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_DistColon {
            get {
                return ResourceManager.GetString("View_DistColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Height の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Height {
            get {
                return ResourceManager.GetString("View_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Labe_Angle {
            get {
                return ResourceManager.GetString("View_Labe_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Distance の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Label_Distance {
            get {
                return ResourceManager.GetString("View_Label_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Length の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Length {
            get {
                return ResourceManager.GetString("View_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Offset Spacing の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_OffsetSpece {
            get {
                return ResourceManager.GetString("View_OffsetSpece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   From の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_OriginP1 {
            get {
                return ResourceManager.GetString("View_OriginP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Point の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Point {
            get {
                return ResourceManager.GetString("View_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Point Name の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_PointName {
            get {
                return ResourceManager.GetString("View_PointName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P1 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_PointP1 {
            get {
                return ResourceManager.GetString("View_PointP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P2 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_PointP2 {
            get {
                return ResourceManager.GetString("View_PointP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   P3 の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_PointP3 {
            get {
                return ResourceManager.GetString("View_PointP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Radius: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_RadiusR {
            get {
                return ResourceManager.GetString("View_RadiusR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Radius R1の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_RadiusR1 {
            get {
                return ResourceManager.GetString("View_RadiusR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Radius R2の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_RadiusR2 {
            get {
                return ResourceManager.GetString("View_RadiusR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cal Intersection-2 Lines の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Title_2Line {
            get {
                return ResourceManager.GetString("View_Title_2Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cal Intersection-Circle-Circle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Title_CircleCircle {
            get {
                return ResourceManager.GetString("View_Title_CircleCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cal Intersection-Line-Circle の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Title_LineCircle {
            get {
                return ResourceManager.GetString("View_Title_LineCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cal Intersection-Line-PerpendicurarsedistedOfset-Line の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Title_LinePerpendicurars {
            get {
                return ResourceManager.GetString("View_Title_LinePerpendicurars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cal Offset の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Title_Offset {
            get {
                return ResourceManager.GetString("View_Title_Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Width: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_Width {
            get {
                return ResourceManager.GetString("View_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Width: の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string View_WidthColon {
            get {
                return ResourceManager.GetString("View_WidthColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The point is not added. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_CannotAddToList {
            get {
                return ResourceManager.GetString("WarMes_CannotAddToList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   You cannot select more than 100 points. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_CannotSelect100Pnt {
            get {
                return ResourceManager.GetString("WarMes_CannotSelect100Pnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   A crossing point is not selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_HaveCrossPbt {
            get {
                return ResourceManager.GetString("WarMes_HaveCrossPbt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Height of center point is not selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_NoCenterHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The center point is not selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoCenterPoint {
            get {
                return ResourceManager.GetString("WarMes_NoCenterPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The height is not selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NoHeight {
            get {
                return ResourceManager.GetString("WarMes_NoHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Coordinate data does not exist. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_NotCoordData {
            get {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The radius is 0. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_RadiusZero {
            get {
                return ResourceManager.GetString("WarMes_RadiusZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Same coordinates are selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SameCoord {
            get {
                return ResourceManager.GetString("WarMes_SameCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select at least three points. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectAtLeastThreePoints {
            get {
                return ResourceManager.GetString("WarMes_SelectAtLeastThreePoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the coordinates of the center point. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectCenterCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectCenterCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P2 point coordinate. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectEndP2Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectEndP2Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P4 point coordinate. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectEndP4Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectEndP4Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the coordinates from the point. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectOriginCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectOriginCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P2 coordinates. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectP2Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectP2Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P3 coordinates. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectP3Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P3 point coordinate. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectPerP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectPerP3Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P1 coordinates for start point. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectStartP1Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectStartP1Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select the P3 coordinate for start point. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectStartP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectStartP3Coord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The area is not selected. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SelectSurround {
            get {
                return ResourceManager.GetString("WarMes_SelectSurround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Not calculated. の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningNoCalc {
            get {
                return ResourceManager.GetString("WarningNoCalc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   X-Section Slope の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string XSectionSlope {
            get {
                return ResourceManager.GetString("XSectionSlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   H1:V1 X-Section Slope The X-Section Slope の型 System.String のローカライズされた文字列を検索します。
        /// </summary>
        internal static string XSectionSlopeRatio {
            get {
                return ResourceManager.GetString("XSectionSlopeRatio", resourceCulture);
            }
        }
    }
}

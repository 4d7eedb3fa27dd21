// Stand-in for the SolidWorks API interfaces (SolidWorks.Interop.sldworks): only the members the tool calls; returns are dynamic where the tool relies on that.
namespace SolidWorks.Interop.sldworks
{
    public interface SldWorks
    {
        dynamic ActiveDoc { get; }
        int FrameState { get; set; }
        int FrameHeight { get; set; }
        int FrameWidth { get; set; }
        dynamic ActivateDoc(string Name);
        void CloseDoc(string Name);
        dynamic EnumDocuments2();
        ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings);
        string RevisionNumber();
        dynamic VersionHistory(string FileName);
        bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value);
    }

    public interface ModelDoc2
    {
        ModelDocExtension Extension { get; }
        ConfigurationManager ConfigurationManager { get; }
        FeatureManager FeatureManager { get; }
        dynamic SelectionManager { get; }
        dynamic ActiveView { get; }
        new int GetType();
        string GetTitle();
        string GetPathName();
        dynamic GetActiveConfiguration();
        Configuration IGetConfigurationByName(string Name);
        bool ShowConfiguration2(string ConfigurationName);
        bool EditRebuild3();
        void EditSuppress2();
        void EditUnsuppress2();
        void ClearSelection2(bool All);
        dynamic FeatureByPositionReverse(int Num);
        dynamic FirstFeature();
        int GetFeatureCount();
        void ShowNamedView2(string VName, int ViewId);
        bool Save();
        int SaveAs2(string NewName, int SaveAsVersion, bool SaveAsCopy, bool Silent);
        bool SaveAs4(string Name, int Version, int Options, ref int Errors, ref int Warnings);
        bool SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag);
        void ViewZoomtofit2();
        void ViewZoomin();
        void ViewDisplayShaded();
        void ViewDisplayHiddenremoved();
        void ViewDisplayHiddengreyed();
        void ViewDisplayWireframe();
    }

    public interface IModelView { int DisplayMode { get; set; } }

    public interface FeatureManager { void ShowBodies(); }

    public interface ModelDocExtension
    {
        /// <summary>Property sets by configuration name ("" is the document's own set), read as CustomPropertyManager[name].</summary>
        CustomPropertyManagers CustomPropertyManager { get; }
        CustomPropertyManager get_CustomPropertyManager(string ConfigName);
        dynamic CreateMassProperty();
        bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption);
        bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings);
    }

    public interface CustomPropertyManagers { CustomPropertyManager this[string ConfigName] { get; } }

    public interface CustomPropertyManager
    {
        dynamic GetNames();
        bool Get2(string FieldName, out string ValOut, out string ResolvedValOut);
        int Add2(string FieldName, int FieldType, string FieldValue);
        int Set(string FieldName, string FieldValue);
    }

    public interface Configuration
    {
        /// <summary>
        /// Name has only a getter in this stub, while in SolidWorks setting it renames the
        /// configuration.
        /// </summary>
        string Name { get; }
        CustomPropertyManager CustomPropertyManager { get; }
        dynamic GetRootComponent();
    }

    public interface ConfigurationManager { Configuration ActiveConfiguration { get; } }

    public interface Component2
    {
        string ReferencedConfiguration { get; }
        /// <summary>
        /// Name2 and ExcludeFromBOM have only getters here, while SolidWorks also lets each be set.
        /// </summary>
        string Name2 { get; }
        bool ExcludeFromBOM { get; }
        string GetPathName();
        bool IsSuppressed();
        int GetSuppression();
        int SetSuppression2(int State);
        dynamic GetChildren();
        dynamic GetModelDoc2();
        dynamic GetModelDoc();
        string GetSelectByIDString();
        bool IsEnvelope();
        bool IsMirrored();
        bool IsHidden(bool ConsiderSuppressed);
    }

    public interface Feature
    {
        /// <summary>
        /// Name has only a getter in this stub, while in SolidWorks setting it renames the feature.
        /// </summary>
        string Name { get; }
        string GetTypeName2();
        dynamic GetSpecificFeature2();
        dynamic GetDefinition();
        bool Select2(bool Append, int Mark);
        bool IsSuppressed();
        dynamic GetNextFeature();
        dynamic GetFirstSubFeature();
        dynamic GetNextSubFeature();
        bool GetBox(ref object BoxArray);
        string GetMaterialUserName();
    }

    public interface PartDoc
    {
        dynamic GetBodies2(int BodyType, bool BVisibleOnly);
        string GetMaterialPropertyName2(string ConfigName, out string Database);
        dynamic GetPartBox(bool NoUpdate);
    }

    public interface AssemblyDoc
    {
        int GetComponentCount(bool TopLevelOnly);
        dynamic GetBox(int Options);
    }

    public interface DrawingDoc
    {
        dynamic GetFirstView();
        dynamic GetCurrentSheet();
    }

    public interface View
    {
        ModelDoc2 ReferencedDocument { get; }
        dynamic GetNextView();
        string GetReferencedModelName();
    }

    public interface Sheet { int GetSize(ref double Width, ref double Height); }

    public interface Body2
    {
        string Name { get; }
        int GetFaceCount();
        dynamic GetFaces();
    }

    public interface Face2
    {
        dynamic GetSurface();
        double GetArea();
        int GetEdgeCount();
        dynamic GetEdges();
    }

    public interface Surface { bool IsPlane(); }

    public interface Edge { dynamic GetCurve(); }

    public interface Curve
    {
        dynamic CircleParams { get; }
        bool GetEndParams(out double Start, out double End, out bool IsClosed, out bool IsPeriodic);
        double GetLength3(double StartParam, double EndParam);
        bool IsCircle();
    }

    public interface Entity { bool Select4(bool Append, object Data); }

    public interface Sketch
    {
        dynamic GetSketchSegments();
        int GetLineCount();
    }

    public interface SketchSegment { double GetLength(); }

    public interface SheetMetalFeatureData
    {
        double Thickness { get; }
        double BendRadius { get; }
        CustomBendAllowance GetCustomBendAllowance();
    }

    public interface CustomBendAllowance
    {
        int Type { get; }
        double BendAllowance { get; }
        double BendDeduction { get; }
        double KFactor { get; }
    }

    public interface SelectionMgr
    {
        int GetSelectedObjectCount2(int Mark);
        dynamic GetSelectedObject6(int Index, int Mark);
    }

    public interface BodyFolder { bool UpdateCutList(); }

    public interface EnumDocuments2 { void Next(int Celt, out ModelDoc2 Rgelt, ref int PceltFetched); }
}

// Stand-in for a running SolidWorks session: an in-memory application with its documents (assemblies, components, configurations, custom properties, mass properties, features) that callers fill.
using System;
using System.Collections.Generic;
using System.Linq;
using SolidWorks.Interop.sldworks;

namespace MD_SW_ConnectSW
{
    /// <summary>Hands out the session the tool talks to.</summary>
    public static class ConnectSW
    {
        public static SldWorks iSwApp { get; set; } = new SwApplication();
    }

    public class SwApplication : SldWorks
    {
        /// <summary>Documents that exist as files; OpenDoc6 opens only these.</summary>
        public List<SwDocument> Files = new List<SwDocument>();
        public List<SwDocument> OpenDocuments = new List<SwDocument>();
        public SwDocument ActiveDocument;
        public string Revision = "30.0.0";
        public Dictionary<int, int> Preferences = new Dictionary<int, int>();

        public dynamic ActiveDoc => ActiveDocument;
        public int FrameState { get; set; }
        public int FrameHeight { get; set; }
        public int FrameWidth { get; set; }

        /// <summary>Registers a file and opens it, as a user who opened it in the session.</summary>
        public SwDocument AddFile(string path)
        {
            SwDocument doc = new SwDocument(this, path);
            Files.Add(doc);
            OpenDocuments.Add(doc);
            return doc;
        }

        private static SwDocument Find(List<SwDocument> docs, string name)
        {
            return docs.Find(p => string.Equals(p.PathName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(p.GetTitle(), name, StringComparison.OrdinalIgnoreCase));
        }

        public dynamic ActivateDoc(string Name)
        {
            SwDocument doc = Find(OpenDocuments, Name);
            if (doc != null) ActiveDocument = doc;
            return doc;
        }

        public void CloseDoc(string Name)
        {
            SwDocument doc = Find(OpenDocuments, Name);
            OpenDocuments.Remove(doc);
            if (ActiveDocument == doc) ActiveDocument = OpenDocuments.LastOrDefault();
        }

        public dynamic EnumDocuments2() => new SwDocumentEnumerator(OpenDocuments.ToList());

        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            SwDocument doc = Find(Files, FileName);
            if (doc == null)
            {
                Errors = 2; // file not found
                return null;
            }
            if (Type != doc.Type)
            {
                Errors = 1; // a document opens only as its own type
                return null;
            }
            if (!OpenDocuments.Contains(doc)) OpenDocuments.Add(doc);
            if (!string.IsNullOrEmpty(Configuration)) doc.ShowConfiguration2(Configuration);
            ActiveDocument = doc;
            return doc;
        }

        public string RevisionNumber() => Revision;

        public dynamic VersionHistory(string FileName) => Find(Files, FileName) == null ? null : new object[] { "sldworks " + Revision };

        /// <summary>
        /// Stores any value for any preference number and returns true; SolidWorks applies the
        /// setting to the session, while this stub only records it.
        /// </summary>
        public bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value)
        {
            Preferences[UserPreferenceValue] = Value;
            return true;
        }
    }

    public class SwDocumentEnumerator : EnumDocuments2
    {
        private readonly List<SwDocument> docs;
        private int next;
        public SwDocumentEnumerator(List<SwDocument> docs) { this.docs = docs; }
        public void Next(int Celt, out ModelDoc2 Rgelt, ref int PceltFetched)
        {
            Rgelt = next < docs.Count ? docs[next++] : null;
            PceltFetched = Rgelt == null ? 0 : 1;
        }
    }

    /// <summary>A part, assembly or drawing; the type follows the file extension.</summary>
    public class SwDocument : ModelDoc2, PartDoc, AssemblyDoc, ModelDocExtension, CustomPropertyManagers, ConfigurationManager, FeatureManager, SelectionMgr, IModelView
    {
        public readonly SwApplication App;
        public readonly string PathName;
        public readonly int Type;
        public List<SwConfiguration> Configurations = new List<SwConfiguration>();
        public string ActiveConfigurationName = "Default";
        public SwPropertySet Properties;
        public List<SwFeature> Features = new List<SwFeature>();
        public List<object> Selection = new List<object>();
        public string Material = "";
        public double Mass, SurfaceArea, Volume;
        /// <summary>Bounding box as two corners x1,y1,z1,x2,y2,z2 in metres.</summary>
        public double[] Box;
        public bool Dirty;
        public int SaveCount;
        public string ViewName = "";
        public int DisplayMode { get; set; }
        public Dictionary<int, bool> Toggles = new Dictionary<int, bool>();

        public SwDocument(SwApplication app, string path)
        {
            App = app;
            PathName = path;
            string ext = System.IO.Path.GetExtension(path).ToUpperInvariant();
            Type = ext == ".SLDPRT" ? 1 : ext == ".SLDASM" ? 2 : ext == ".SLDDRW" ? 3 : 0;
            Properties = new SwPropertySet(this);
            AddConfiguration("Default");
        }

        public SwConfiguration AddConfiguration(string name)
        {
            SwConfiguration config = new SwConfiguration(this, name);
            Configurations.Add(config);
            return config;
        }

        public SwConfiguration Configuration(string name) => Configurations.Find(p => p.Name == name);

        /// <summary>Places a component of doc in the active configuration of this assembly.</summary>
        public SwComponent AddComponent(SwDocument doc, string configName = "Default") => Configuration(ActiveConfigurationName).AddComponent(doc, configName);

        public ModelDocExtension Extension => this;
        ConfigurationManager ModelDoc2.ConfigurationManager => this;
        public FeatureManager FeatureManager => this;
        public dynamic SelectionManager => this;
        public dynamic ActiveView => this;
        public new int GetType() => Type;
        public string GetTitle() => PathName.Substring(PathName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        public string GetPathName() => PathName;
        public Configuration ActiveConfiguration => Configuration(ActiveConfigurationName);
        public dynamic GetActiveConfiguration() => Configuration(ActiveConfigurationName);
        public Configuration IGetConfigurationByName(string Name) => Configuration(Name);

        public bool ShowConfiguration2(string ConfigurationName)
        {
            if (Configuration(ConfigurationName) == null) return false;
            ActiveConfigurationName = ConfigurationName;
            return true;
        }

        /// <summary>
        /// Returns true without rebuilding anything, unlike SolidWorks, which rebuilds the model.
        /// </summary>
        public bool EditRebuild3() => true;
        public void EditSuppress2() { foreach (SwFeature f in Selection.OfType<SwFeature>()) f.Suppressed = true; }
        public void EditUnsuppress2() { foreach (SwFeature f in Selection.OfType<SwFeature>()) f.Suppressed = false; }
        public void ClearSelection2(bool All) => Selection.Clear();
        public dynamic FeatureByPositionReverse(int Num) => Num >= 0 && Num < Features.Count ? Features[Features.Count - 1 - Num] : null;
        public dynamic FirstFeature() => Features.FirstOrDefault();
        public int GetFeatureCount() => Features.Count;

        public SwFeature AddFeature(string name, string typeName, object specific = null)
        {
            SwFeature feature = new SwFeature(this, null, name, typeName) { Specific = specific };
            Features.Add(feature);
            return feature;
        }

        /// <summary>
        /// Only records the view name and ignores ViewId; SolidWorks turns the model view to the
        /// named view.
        /// </summary>
        public void ShowNamedView2(string VName, int ViewId) => ViewName = VName;

        /// <summary>
        /// Only clears Dirty and counts the call, and no file is written; SolidWorks saves the
        /// document to disk.
        /// </summary>
        public bool Save()
        {
            Dirty = false;
            SaveCount++;
            return true;
        }

        // Pictures need the graphics of SolidWorks, which the stand-in has not: every picture export fails.
        public int SaveAs2(string NewName, int SaveAsVersion, bool SaveAsCopy, bool Silent) => 1;
        public bool SaveAs4(string Name, int Version, int Options, ref int Errors, ref int Warnings) { Errors = 1; return false; }
        public bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings) { Errors = 1; return false; }

        public bool SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag)
        {
            Toggles[UserPreferenceValue] = OnFlag;
            return true;
        }

        /// <summary>
        /// This zoom, the zoom below and ShowBodies have empty bodies, so the view never changes,
        /// unlike SolidWorks, which changes the graphics view.
        /// </summary>
        public void ViewZoomtofit2() { }
        public void ViewZoomin() { }
        public void ViewDisplayShaded() => DisplayMode = 2;
        public void ViewDisplayHiddenremoved() => DisplayMode = 3;
        public void ViewDisplayHiddengreyed() => DisplayMode = 4;
        public void ViewDisplayWireframe() => DisplayMode = 5;
        public void ShowBodies() { }

        // ModelDocExtension
        CustomPropertyManagers ModelDocExtension.CustomPropertyManager => this;
        public CustomPropertyManager get_CustomPropertyManager(string ConfigName) => this[ConfigName];
        public CustomPropertyManager this[string ConfigName] => string.IsNullOrEmpty(ConfigName) ? Properties : Configuration(ConfigName)?.Properties;

        /// <summary>An assembly weighs what its resolved components weigh.</summary>
        public dynamic CreateMassProperty()
        {
            // A part gives back the stored Mass, SurfaceArea and Volume rather than values
            // SolidWorks computes from geometry. An assembly sums each unsuppressed top-level
            // component's document in that document's active configuration, not the configuration
            // the component references.
            if (Type != 2) return new SwMassProperty { Mass = Mass, SurfaceArea = SurfaceArea, Volume = Volume };
            SwMassProperty sum = new SwMassProperty();
            foreach (SwComponent c in Configuration(ActiveConfigurationName).Components.Where(p => !p.IsSuppressed()))
            {
                SwMassProperty m = c.Document.CreateMassProperty();
                sum.Mass += m.Mass;
                sum.SurfaceArea += m.SurfaceArea;
                sum.Volume += m.Volume;
            }
            return sum;
        }

        /// <summary>
        /// Finds only features by name, at any nesting depth, and ignores Type, the coordinates,
        /// Callout and SelectOption; SolidWorks selects any kind of entity by name and type.
        /// </summary>
        public bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption)
        {
            SwFeature feature = AllFeatures(Features).FirstOrDefault(p => p.Name == Name);
            if (feature == null) return false;
            return feature.Select2(Append, Mark);
        }

        private static IEnumerable<SwFeature> AllFeatures(List<SwFeature> features)
        {
            foreach (SwFeature f in features)
            {
                yield return f;
                foreach (SwFeature s in AllFeatures(f.SubFeatures)) yield return s;
            }
        }

        // SelectionMgr
        public int GetSelectedObjectCount2(int Mark) => Selection.Count;
        /// <summary>
        /// Ignores Mark, so index 1 is the first selected object whatever mark it carries;
        /// SolidWorks picks objects by their selection mark.
        /// </summary>
        public dynamic GetSelectedObject6(int Index, int Mark) => Index >= 1 && Index <= Selection.Count ? Selection[Index - 1] : null;

        // PartDoc: the stand-in holds no solid bodies
        public dynamic GetBodies2(int BodyType, bool BVisibleOnly) => null;

        /// <summary>
        /// Ignores ConfigName and sets Database to an empty string, so a document has one material
        /// for all configurations; SolidWorks reports the material per configuration, with its
        /// database.
        /// </summary>
        public string GetMaterialPropertyName2(string ConfigName, out string Database)
        {
            Database = "";
            return Material;
        }

        /// <summary>
        /// Returns whatever box a caller stored, or null if none was stored, and ignores NoUpdate;
        /// SolidWorks computes the box from the part's geometry.
        /// </summary>
        public dynamic GetPartBox(bool NoUpdate) => Box;

        // AssemblyDoc
        public int GetComponentCount(bool TopLevelOnly)
        {
            SwComponent root = Configuration(ActiveConfigurationName).GetRootComponent();
            return TopLevelOnly ? root.Children.Count : CountAll(root);
        }

        private static int CountAll(SwComponent component) => component.Children.Sum(c => 1 + CountAll(c));

        public dynamic GetBox(int Options) => Box;
    }

    public class SwConfiguration : Configuration
    {
        public readonly SwDocument Owner;
        public string Name { get; set; }
        public SwPropertySet Properties;
        /// <summary>Top-level components placed in this configuration of an assembly.</summary>
        public List<SwComponent> Components = new List<SwComponent>();
        private SwComponent root;

        public SwConfiguration(SwDocument owner, string name)
        {
            Owner = owner;
            Name = name;
            Properties = new SwPropertySet(owner);
        }

        public CustomPropertyManager CustomPropertyManager => Properties;

        public dynamic GetRootComponent() => root ?? (root = new SwComponent(Owner, Name, "", Components));

        public SwComponent AddComponent(SwDocument doc, string configName)
        {
            string baseName = System.IO.Path.GetFileNameWithoutExtension(doc.GetTitle());
            SwComponent component = new SwComponent(doc, configName, baseName + "-" + (Components.Count(p => p.Document == doc) + 1), null);
            Components.Add(component);
            return component;
        }
    }

    public class SwComponent : Component2
    {
        public readonly SwDocument Document;
        public string ReferencedConfiguration { get; set; }
        public string Name2 { get; set; }
        public bool ExcludeFromBOM { get; set; }
        public bool Envelope, Mirrored, Hidden;
        public int Suppression = 3;
        private List<SwComponent> children;

        public SwComponent(SwDocument document, string configName, string name2, List<SwComponent> children)
        {
            Document = document;
            ReferencedConfiguration = configName;
            Name2 = name2;
            this.children = children;
        }

        /// <summary>The components of the referenced assembly configuration, named below this one.</summary>
        public List<SwComponent> Children
        {
            get
            {
                if (children == null)
                {
                    children = new List<SwComponent>();
                    SwConfiguration config = Document.Type == 2 ? Document.Configuration(ReferencedConfiguration) : null;
                    if (config != null)
                    {
                        foreach (SwComponent c in config.Components)
                        {
                            children.Add(new SwComponent(c.Document, c.ReferencedConfiguration, Name2 + "/" + c.Name2, null)
                            { Suppression = c.Suppression, ExcludeFromBOM = c.ExcludeFromBOM, Envelope = c.Envelope, Mirrored = c.Mirrored, Hidden = c.Hidden });
                        }
                    }
                }
                return children;
            }
        }

        public string GetPathName() => Document.PathName;
        public bool IsSuppressed() => Suppression == 0;
        public int GetSuppression() => Suppression;

        public int SetSuppression2(int State)
        {
            Suppression = State;
            return 1;
        }

        public dynamic GetChildren() => Children.Cast<object>().ToArray();
        /// <summary>Null while suppressed or while its document is not loaded (open).</summary>
        public dynamic GetModelDoc2() => IsSuppressed() || !Document.App.OpenDocuments.Contains(Document) ? null : Document;
        public dynamic GetModelDoc() => IsSuppressed() ? null : Document;
        public string GetSelectByIDString() => Name2;
        public bool IsEnvelope() => Envelope;
        public bool IsMirrored() => Mirrored;
        public bool IsHidden(bool ConsiderSuppressed) => Hidden || (ConsiderSuppressed && IsSuppressed());
    }

    public class SwPropertySet : CustomPropertyManager
    {
        private readonly SwDocument owner;
        private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

        public SwPropertySet(SwDocument owner) { this.owner = owner; }

        public dynamic GetNames() => values.Count == 0 ? null : values.Select(p => p.Key).ToArray();

        public bool Get2(string FieldName, out string ValOut, out string ResolvedValOut)
        {
            int i = values.FindIndex(p => p.Key == FieldName);
            ValOut = ResolvedValOut = i < 0 ? "" : values[i].Value;
            return i >= 0;
        }

        public int Add2(string FieldName, int FieldType, string FieldValue)
        {
            if (values.Exists(p => p.Key == FieldName)) return 0;
            values.Add(new KeyValuePair<string, string>(FieldName, FieldValue));
            owner.Dirty = true;
            return 1;
        }

        public int Set(string FieldName, string FieldValue)
        {
            int i = values.FindIndex(p => p.Key == FieldName);
            if (i < 0) return 1;
            values[i] = new KeyValuePair<string, string>(FieldName, FieldValue);
            owner.Dirty = true;
            return 0;
        }
    }

    public class SwMassProperty
    {
        public double Mass { get; set; }
        public double SurfaceArea { get; set; }
        public double Volume { get; set; }
    }

    /// <summary>A feature of a document's tree; sub-features hang below it.</summary>
    public class SwFeature : Feature
    {
        public readonly SwDocument Owner;
        public readonly SwFeature Parent;
        public string Name { get; set; }
        public string TypeName;
        public bool Suppressed;
        public object Specific, Definition;
        public double[] Box;
        public string Material = "";
        public List<SwFeature> SubFeatures = new List<SwFeature>();

        public SwFeature(SwDocument owner, SwFeature parent, string name, string typeName)
        {
            Owner = owner;
            Parent = parent;
            Name = name;
            TypeName = typeName;
        }

        public SwFeature AddSubFeature(string name, string typeName)
        {
            SwFeature feature = new SwFeature(Owner, this, name, typeName);
            SubFeatures.Add(feature);
            return feature;
        }

        public string GetTypeName2() => TypeName;
        public dynamic GetSpecificFeature2() => Specific;
        public dynamic GetDefinition() => Definition;

        public bool Select2(bool Append, int Mark)
        {
            if (!Append) Owner.Selection.Clear();
            Owner.Selection.Add(this);
            return true;
        }

        public bool IsSuppressed() => Suppressed;

        private dynamic After(List<SwFeature> list)
        {
            int i = list.IndexOf(this);
            return i >= 0 && i + 1 < list.Count ? list[i + 1] : null;
        }

        public dynamic GetNextFeature() => After(Owner.Features);
        public dynamic GetFirstSubFeature() => SubFeatures.FirstOrDefault();
        public dynamic GetNextSubFeature() => Parent == null ? null : After(Parent.SubFeatures);

        public bool GetBox(ref object BoxArray)
        {
            if (Box == null) return false;
            BoxArray = Box;
            return true;
        }

        public string GetMaterialUserName() => Material;
    }
}

// Stand-in for the SolidWorks constant enums (SolidWorks.Interop.swconst): only the enums and members the tool names.
namespace SolidWorks.Interop.swconst
{
    public enum swDocumentTypes_e { swDocNONE = 0, swDocPART = 1, swDocASSEMBLY = 2, swDocDRAWING = 3 }
    public enum swComponentSuppressionState_e { swComponentSuppressed = 0, swComponentLightweight = 1, swComponentFullyResolved = 2, swComponentResolved = 3 }
    public enum swCustomInfoType_e { swCustomInfoText = 30 }
    public enum swOpenDocOptions_e { swOpenDocOptions_Silent = 1, swOpenDocOptions_ViewOnly = 4 }
    public enum swBendAllowanceTypes_e { swBendAllowanceDirect = 1, swBendAllowanceKFactor = 2, swBendAllowanceDeduction = 4 }
    public enum swBodyType_e { swSolidBody = 0 }
    public enum swDwgPaperSizes_e { swDwgPaperA3size = 6, swDwgPaperA4size = 7, swDwgPaperA4sizeVertical = 8, swDwgPaperA2size = 10, swDwgPaperA1size = 11, swDwgPaperA0size = 12 }
    public enum swSaveAsOptions_e { swSaveAsOptions_Silent = 1 }
    public enum swSaveAsVersion_e { swSaveAsCurrentVersion = 0 }
    public enum swStandardViews_e { swFrontView = 1, swBackView = 2, swLeftView = 3, swRightView = 4, swTopView = 5, swBottomView = 6, swIsometricView = 7 }
    public enum swUserPreferenceToggle_e { swViewDisplayHideAllTypes = 198 }
    public enum swViewDisplayMode_e { swViewDisplayMode_ShadedWithEdges = 6 }
    public enum swWindowState_e { swWindowNormal = 1 }
}

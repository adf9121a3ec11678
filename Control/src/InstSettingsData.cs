using System;
using System.Collections.Generic;

namespace Control
{
    #region Class InstSettingsData
    /// <summary>
    /// This class manages the system settings data. 
    /// </summary>
    public class InstSettingsData
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor and exposed read-only through Modifies, so every holder
        /// of this settings object shares the same modifies instance for its whole lifetime.
        /// </summary>
        private InstSettingsDataModifies _modifies;
        /// <summary>
        /// Upper bound for the group names returned by the package. AllGroupNameTable itself does
        /// not enforce it.
        /// </summary>
        public const int AllGroupNameTableCount = 50;                 // Package return name all groups count
        /// <summary>
        /// Upper bound for the entries in SelectGroupFilterTable. The list does not enforce it, so
        /// code that adds groups must check the count.
        /// </summary>
        public const int SelectGroupFilterTableCount = 5;             // Maximum number of targetfilter groups. 
        /// <summary>
        /// Upper bound for the number of user-defined color-difference entries. UserEquationTable
        /// starts empty and this constant is not enforced here, so code that fills the list is
        /// expected to respect it.
        /// </summary>
        public const int UserEquationTableCount = 3;
        #endregion

        #region Public Properties

        /// <summary>
        /// No setter: the modifies object cannot be replaced, only changed through its own members.
        /// </summary>
        public InstSettingsDataModifies Modifies => _modifies;

        #endregion

        #region Constructor

        /// <summary>
        /// Every list property is set to an empty list so that a fresh settings object can be
        /// enumerated and added to without null checks. Because the list properties have public
        /// setters, a caller can still assign null later.
        /// </summary>
        public InstSettingsData()
        {
            AllGroupNameTable = new List<string>();
            SelectGroupFilterTable = new List<int>();

            // The condition 1 and condition 2 lists start empty. Nothing here copies condition 1
            // into condition 2, so any "same as condition 1" behaviour has to be applied by the
            // code that fills them.
            DefaultTorerance1 = new List<ToleranceTable>();
            DefaultTorerance2 = new List<ToleranceTable>();

            SCIDefaultTorerance1 = new List<ToleranceTable>();   // SCI/SCE Compatible
            SCIDefaultTorerance2 = new List<ToleranceTable>();   // SCI/SCE Compatible

            SCEDefaultTorerance1 = new List<ToleranceTable>();   // SCI/SCE Compatible
            SCEDefaultTorerance2 = new List<ToleranceTable>();   // SCI/SCE Compatible

            // Each observer/illuminant condition keeps twelve separate lists: six for the L group
            // and six for the DP group, one per angle (-15, 15, 25, 45, 75, 110). Adding an angle
            // means adding a list for both conditions and both groups, plus a matching parametric
            // list.
            ObsIllmi1DefaultToleranceLM15 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceL15 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceL25 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceL45 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceL75 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceL110 = new List<ToleranceTable>();

            ObsIllmi1DefaultToleranceDPM15 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceDP15 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceDP25 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceDP45 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceDP75 = new List<ToleranceTable>();
            ObsIllmi1DefaultToleranceDP110 = new List<ToleranceTable>();

            ObsIllmi2DefaultToleranceLM15 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceL15 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceL25 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceL45 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceL75 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceL110 = new List<ToleranceTable>();

            ObsIllmi2DefaultToleranceDPM15 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceDP15 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceDP25 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceDP45 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceDP75 = new List<ToleranceTable>();
            ObsIllmi2DefaultToleranceDP110 = new List<ToleranceTable>();

            // There is one parametric list per DP angle and only one set of them, unlike the
            // tolerance lists, which exist for both observer/illuminant conditions.
            ParametricDPM15 = new List<ParametricTable>();
            ParametricDP15 = new List<ParametricTable>();
            ParametricDP25 = new List<ParametricTable>();
            ParametricDP45 = new List<ParametricTable>();
            ParametricDP75 = new List<ParametricTable>();
            ParametricDP110 = new List<ParametricTable>();

            DefaultToreranceId = new List<string>();
            UserEquationTable = new List<UserEquationInfo>();
            UserIllname = new List<string>();

            // This is done last, after the lists, though no line here depends on that order.
            _modifies = new InstSettingsDataModifies();
        }
        #endregion

        #region Properties

        public bool IsEnableAdminFunctionEnable { get; set; }

        public List<string> AllGroupNameTable { get; set; }         // All group names obtained when the package was returned.
        public bool IsCheckedAdminGroupName { get; set; }           // ON/OFF Admin Group Name.

        public string TargetFilter { get; set; }                     // TargetFilter
        /// <summary>
        /// Holds group numbers as ints, while AllGroupNameTable holds names. The two lists are
        /// independent, and this code keeps no index link between them.
        /// </summary>
        public List<int> SelectGroupFilterTable { get; set; }       // How to use the group number as TargetFilter. 
        public bool IsCheckedAdminTargetFilter { get; set; }        // ON/OFF Admin Target Filter.

        public string UserType { get; set; }                         // User type

        public string Language { get; set; }

        public string DateFormat { get; set; }

        public string DisplayDir { get; set; }                      // Sample orientation

        public string InstMode { get; set; }                        // Measurement mode

        public int Brightness { get; set; }                         // LCD brightness

        public int AutoPowerOffMin { get; set; }                     // Auto power off time

        public int CalIntervalHour { get; set; }                     // User calibration reminder time

        /// <summary>
        /// DateTime defaults to DateTime.MinValue until it is assigned; nothing in this class sets
        /// it.
        /// </summary>
        public DateTime Date { get; set; }                          // System date, time

        public string Password { get; set; }                        // Machine password

        public bool IsApplyPCDate { get; set; }                       // ON/OFF system date synchronization

        public bool IsAnualCalOn { get; set; }                        // ON/OFF reminder function of factory calibration

        public bool IsUserCalOn { get; set; }                         // ON/OFF reminder function of user calibration

        public bool IsZeroCalSkipOn { get; set; }                      // ON/OFF calibration skip setting for zero calibration

        public bool IsAutoPrint { get; set; }                         // ON/OFF auto report printing (optical settings)

        public bool IsBeepOn { get; set; }                            // ON/OFF sound

        public bool IsTargetProtectOn { get; set; }                    // ON/OFF Target protect mode operation setting

        public bool IsWakeOnModeOn { get; set; }                      // ON/OFF Wake-upmode setting

        public bool IsCheckedAdminUserType { get; set; }              // ON/OFF Admin User Type.

        public bool IsCheckedAdminLanguage { get; set; }              // ON/OFF Admin Language.

        public bool IsCheckedAdminDate { get; set; }                  // ON/OFF Admin Date and Time.

        public bool IsCheckedAdminDateFormat { get; set; }            // ON/OFF Admin Date Format.

        public bool IsCheckedAdminBrightness { get; set; }            // ON/OFF Admin Brightness.

        public bool IsCheckedAdminBeep { get; set; }                  // ON/OFF Admin Beep.

        public bool IsCheckedAdminAutoPowerOff { get; set; }          // ON/OFF Admin Auto power off time.

        public bool IsCheckedAdminAutoPrint { get; set; }             // ON/OFF Admin Auto print

        public bool IsCheckedAdminDisplayDir { get; set; }            // ON/OFF Admin Display orientation.

        public bool IsCheckedAdminInstMode { get; set; }              // ON/OFF Admin Measurement mode.

        public bool IsCheckedAdminUserCal { get; set; }               // ON/OFF Admin User calibration.

        public bool IsCheckedAdminAnualCal { get; set; }              // ON/OFF Admin factory calibration.

        public bool IsCheckedAdminCalInterval { get; set; }           // ON/OFF Admin calibration interval setting.

        public bool IsCheckedAdminZeroCalSkip { get; set; }           // ON/OFF Admin zero calibration skip setting.

        public bool IsCheckedAdminTargetProtect { get; set; }         // ON/OFF Admin Target protect

        public bool IsCheckedAdminWakeOnMode { get; set; }            // ON/OFF Admin Wake-up mode

        public string MeasMode { get; set; }                         // Measurement mode

        public string SpecComp { get; set; }                         // Standard spec (OPQ/MPQ context menu / Tolerance setting)

        public string Illminant1 { get; set; }                       // Condition 1 Illuminant (OPQ/MPQ context menu)

        public string Illminant2 { get; set; }                       // Condition 2 Illuminant (OPQ/MPQ context menu)

        public List<string> UserIllname { get; set; }                // System of Illuminants

        public string Observer1 { get; set; }                        // Condition 1 Observer (OPQ/MPQ context menu)

        public string Observer2 { get; set; }                        // Condition 2 Observer (OPQ/MPQ context menu)

        public string ColorSpace { get; set; }                       // Color space (OPQ/MPQ context menu)

        public string Equation { get; set; }                         // Equation (OPQ/MPQ context menu / Tolerance setting)

        public string UV { get; set; }                               // UV (OPQ/MPQ context menu)

        public double SMCThreshold { get; set; }                      // Threshold for SMC mode (for automatic tolerance creation)

        public int SMCNum { get; set; }                               // Number of samples for SMC mode (for automatic tolerance creation)

        public string DisplayData { get; set; }                      // Display data (OPQ/MPQ context menu)

        public bool IsAutoTargetOn { get; set; }                      // ON/OFF Target Tracking function setting

        public float AutoTargetThreshold { get; set; }                // AutoTargetThreshold

        public bool IsOutputMinusOn { get; set; }                     // ON/OFF no negative value output

        /// <summary>
        /// These six flags line up one-to-one with the six per-angle tolerance and parametric
        /// lists: M15, 15, 25, 45, 75 and 110.
        /// </summary>
        public bool IsMeasurementAngleM15 { get; set; }                // Observation angle -15

        public bool IsMeasurementAngle15 { get; set; }                 // Observation angle 15

        public bool IsMeasurementAngle25 { get; set; }                 // Observation angle 25

        public bool IsMeasurementAngle45 { get; set; }                 // Observation angle 45

        public bool IsMeasurementAngle75 { get; set; }                 // Observation angle 75

        public bool IsMeasurementAngle110 { get; set; }                // Observation angle 110

        public bool IsTiltDetection { get; set; }                     // ON/OFF slant compensation function

        public string CustomItem1 { get; set; }                       // Display item 1 (OPQ/MPQ context menu)

        public string CustomItem2 { get; set; }                       // Display item 2 (OPQ/MPQ context menu)

        public string CustomItem3 { get; set; }                       // Display item 3 (OPQ/MPQ context menu)

        public string CustomItem4 { get; set; }                       // Display item 4 (OPQ/MPQ context menu)

        public string CustomItem5 { get; set; }                       // Display item 5 (OPQ/MPQ context menu)

        public string CustomItem6 { get; set; }                       // Display item 6 (OPQ/MPQ context menu)

        public string CustomItem7 { get; set; }                       // Display item 7 (OPQ/MPQ context menu)

        public string CustomItem8 { get; set; }                       // Display item 8 (OPQ/MPQ context menu)

        public string CustomItem9 { get; set; }                       // Display item 9 (OPQ/MPQ context menu)

        public string CustomItem10 { get; set; }                       // Display item 10 (OPQ/MPQ context menu)

        public string CustomItem11 { get; set; }                       // Display item 11 (OPQ/MPQ context menu)

        public string CustomItem12 { get; set; }                       // Display item 12 (OPQ/MPQ context menu)

        public string CustomItem13 { get; set; }                       // Display item 13 (OPQ/MPQ context menu)

        public string CustomItem14 { get; set; }                       // Display item 14 (OPQ/MPQ context menu)

        public int AutoAverageNum { get; set; }                       // Number of averages (automatic continuous measurement, optical settings)

        public int ManualAverageNum { get; set; }                     // Number of average (manual continuous measurement, optical settings)

        public bool IsManualSave { get; set; }                        // ON/OFF manual save

        public bool IsSMCMode { get; set; }                          // ON/OFF SMC mode operation

        public bool IsDisplayAbs { get; set; }                         // Display/Hide Absolute on OPQ

        public bool IsDisplayDif { get; set; }                         // Display/Hide Difference on OPQ

        public bool IsDisplayAbsDif { get; set; }                      // Display/Hide Abs/Dif on OPQ

        public bool IsDisplayPassFail { get; set; }                    // Display/Hide PassFail on OPQ

        public bool IsDisplayCustom { get; set; }                      // Display/Hide Custom Items 1~8 on OPQ

        public bool IsDisplayAbsGraph { get; set; }                    // Display/Hide Absolute Graph on OPQ

        public bool IsDisplayDifGraph { get; set; }                    // Display/Hide Difference Graph on OPQ

        public bool IsDisplaySpecGraph { get; set; }                   // Display/Hide Spec Graph on OPQ

        public bool IsDisplayMI { get; set; }                          // Display/Hide M/I on OPQ (Moved to Display tab / Neutral Display)

        public bool IsDisplayLineGraph { get; set; }                   // Display/Hide Line Graph on OPQ (Moved to Display tab / Neutral Display)

        public bool IsDisplayAudi2000Ep { get; set; }                  // Display/Hide Audi2000 Ep on OPQ

        public bool IsDisplayAudi2000Ec { get; set; }                  // Display/Hide Audi2000 Ec on OPQ

        public bool IsCheckedAdminObsIllmi1 { get; set; }              // ON/OFF Admin Observer/Illuminant 1.

        public bool IsCheckedAdminObsIllmi2 { get; set; }              // ON/OFF Admin Observer/Illuminant 2.

        public bool IsCheckedAdminMeasMode { get; set; }              // ON/OFF Admin Measurement mode.

        public bool IsCheckedAdminAutoAveNum { get; set; }            // ON/OFF Admin Auto Average Num.

        public bool IsCheckedAdminManAveNum { get; set; }             // ON/OFF Admin Manual Average Num.

        public bool IsCheckedAdminIsManualSave { get; set; }          // ON/OFF Admin Manual Save.

        public bool IsCheckedAdminUV { get; set; }                    // ON/OFF Admin UV.

        public bool IsCheckedAdminSpecComp { get; set; }              // ON/OFF Admin Standard Spec.

        public bool IsCheckedAdminSMC { get; set; }                   // ON/OFF Admin SMC mode.

        public bool IsCheckedAdminCustomItem { get; set; }            // ON/OFF Admin Custom Item 1~14.

        public bool IsCheckedAdminDisplayItems { get; set; }          // ON/OFF Admin Display Items 1~9.

        public bool IsCheckedAdminColorSpace { get; set; }            // ON/OFF Admin Color Space.

        public bool IsCheckedAdminEquation { get; set; }              // ON/OFF Admin Equation.

        public bool IsCheckedAdminDisplayData { get; set; }           // ON/OFF Admin Display Data.

        public bool IsCheckedAdminAutoTarget { get; set; }            // ON/OFF Admin AutoTarget mode.

        public bool IsCheckedAdminOutputMinus { get; set; }           // ON/OFF Admin OutputMinus.

        public List<ToleranceTable> DefaultTorerance1 { get; set; }    // Default tolerance of condition 1, Observer/Illuminant 1

        /// <summary>
        /// These lists are kept separately from condition 1 even when the values are meant to
        /// match, so editing condition 1 does not update this list.
        /// </summary>
        public List<ToleranceTable> DefaultTorerance2 { get; set; }    // = Same as Condition 1 Tolerance when Dual-beam

        public List<ToleranceTable> SCIDefaultTorerance1 { get; set; } // Default tolerance of condition 1 SCI

        public List<ToleranceTable> SCIDefaultTorerance2 { get; set; } // = Same as Condition 1 Tolerance when Dual-beam SCI

        public List<ToleranceTable> SCEDefaultTorerance1 { get; set; } // Default tolerance of condition 1 SCE

        public List<ToleranceTable> SCEDefaultTorerance2 { get; set; } // = Same as Condition 1 Tolerance when Dual-beam SCE

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDPM15 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP15 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP25 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP45 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP75 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceDP110 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceLM15 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceL15 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceL25 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceL45 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceL75 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi1DefaultToleranceL110 { get; set; }    // Default tolerance (Observer/Illuminant 1)

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDPM15 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP15 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP25 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP45 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP75 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceDP110 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceLM15 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceL15 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceL25 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceL45 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceL75 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public List<ToleranceTable> ObsIllmi2DefaultToleranceL110 { get; set; }    // Default tolerance (Observer/Illuminant 2) 

        public int WarningLevel { get; set; }                         // Tolerance banner warning level

        public List<ParametricTable> ParametricDPM15 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        public List<ParametricTable> ParametricDP15 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        public List<ParametricTable> ParametricDP25 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        public List<ParametricTable> ParametricDP45 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        public List<ParametricTable> ParametricDP75 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        public List<ParametricTable> ParametricDP110 { get; set; }    // Parametric parameter (Observer/Illuminant 1)

        /// <summary>
        /// These single-value parametric factors sit alongside the per-angle ParametricTable lists.
        /// Both exist, and this class does not keep them in step.
        /// </summary>
        public double ParametricCMCl { get; set; }                      // CMC(l:c) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricCMCc { get; set; }                      // CMC(l:c) cvalue (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94l { get; set; }                      // Table E94 (Textiles) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94c { get; set; }                      // Table E94 (Textiles) c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94h { get; set; }                      // Table E94 (Textiles) h value (OPQ/MPQ context menu / Tolerance setting)

        /// <summary>
        /// The SP variants form a second E94 l/c/h set that is stored apart from the plain E94
        /// values. The comment text is the same for both sets, but they are separate fields.
        /// </summary>
        public double ParametricE94SPl { get; set; }                      // Table E94 (Textiles) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94SPc { get; set; }                      // Table E94 (Textiles) c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94SPh { get; set; }                      // Table E94 (Textiles) h value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00l { get; set; }                      // dE2000 l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00c { get; set; }                      // dE2000 c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00h { get; set; }                      // dE2000 h value (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricCMCl { get; set; }                   // CMC(l:c) l value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricCMCc { get; set; }                   // CMC(l:c) cvalue SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94l { get; set; }                      // Table E94 (Textiles) l value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94c { get; set; }                      // Table E94 (Textiles) c value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94h { get; set; }                      // Table E94 (Textiles) h value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94SPl { get; set; }                      // Table E94 (Textiles) l value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94SPc { get; set; }                      // Table E94 (Textiles) c value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE94SPh { get; set; }                      // Table E94 (Textiles) h value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE00l { get; set; }                      // dE2000 l value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE00c { get; set; }                      // dE2000 c value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCIParametricE00h { get; set; }                      // dE2000 h value SCI (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricCMCl { get; set; }                   // CMC(l:c) l value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricCMCc { get; set; }                   // CMC(l:c) cvalue SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94l { get; set; }                      // Table E94 (Textiles) l value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94c { get; set; }                      // Table E94 (Textiles) c value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94h { get; set; }                      // Table E94 (Textiles) h value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94SPl { get; set; }                      // Table E94 (Textiles) l value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94SPc { get; set; }                      // Table E94 (Textiles) c value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE94SPh { get; set; }                      // Table E94 (Textiles) h value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE00l { get; set; }                      // dE2000 l value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE00c { get; set; }                      // dE2000 c value SCE (OPQ/MPQ context menu / Tolerance setting)

        public double SCEParametricE00h { get; set; }                      // dE2000 h value SCE (OPQ/MPQ context menu)

        public bool IsCheckedAdminTolerance { get; set; }              // ON/OFF Admin Tolerance.

        public bool IsCheckedAdminWarning { get; set; }                // ON/OFF Admin Warning level.

        public bool IsCheckedAdminParametric { get; set; }             // ON/OFF Admin Parametric.

        /// <summary>
        /// Parallel to nothing enforced here. Any pairing between these IDs and the entries of a
        /// tolerance list is up to the code that fills both.
        /// </summary>
        public List<string> DefaultToreranceId { get; set; }         // Spec ID

        /// <summary>
        /// Starts empty rather than pre-filled with UserEquationTableCount default slots. Code that
        /// expects numbered slots has to create them, for example with UserEquationInfo(no).
        /// </summary>
        public List<UserEquationInfo> UserEquationTable { get; set; }    // Custom ColorDifference

        #endregion Public Properties
    }
    #endregion
    #region Class ToleranceTable
    /// <summary>
    /// One limit row for a single item code. Each limit is checked only when its Is...Active flag
    /// is true, so a stored value whose flag is off is ignored rather than cleared.
    /// </summary>
    public class ToleranceTable
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ToleranceTable()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ToleranceTable(string code)
        {
            // Only the code is set. Both limits stay 0.0 and both Active flags stay false, so the
            // row constrains nothing until it is filled in.
            ItemCode = code;
        }

        /// <summary>
        /// The argument order is upper before lower. Nothing here checks that upper &gt;= lower, so
        /// swapped values are stored as given.
        /// </summary>
        public ToleranceTable(string code, double upper, double lower, bool isUpperActive, bool isLowerActive)
        {
            this.ItemCode = code;
            this.UpperLimit = upper;
            this.LowerLimit = lower;
            this.IsUpperActive = isUpperActive;
            this.IsLowerActive = isLowerActive;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// ItemCode
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// UpperLimit
        /// </summary>
        public double UpperLimit { get; set; }

        /// <summary>
        /// LowerLimit
        /// </summary>
        public double LowerLimit { get; set; }

        /// <summary>
        /// IsUpperActive
        /// </summary>
        public bool IsUpperActive { get; set; }

        /// <summary>
        /// IsLowerActive
        /// </summary>
        public bool IsLowerActive { get; set; }

        #endregion Properties
    }
    #endregion
    #region Class ParametricTable
    /// <summary>
    /// One set of weighting factors for the CMC, dE2000 and E94 formulas, used as one element of
    /// the per-angle Parametric lists.
    /// </summary>
    public class ParametricTable
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ParametricTable()
        {
        }

        /// <summary>
        /// The argument order is CMC, then E00, then E94, which differs from the order of
        /// properties on InstSettingsData. The E94SP values are not among the arguments and stay
        /// 0.0 with this constructor.
        /// </summary>
        public ParametricTable(double cmcl, double cmcc, double e00l, double e00c, double e00h, double e94l, double e94c, double e94h)
        {
            ParametricCMCl = cmcl;
            ParametricCMCc = cmcc;
            ParametricE00l = e00l;
            ParametricE00c = e00c;
            ParametricE00h = e00h;
            ParametricE94l = e94l;
            ParametricE94c = e94c;
            ParametricE94h = e94h;
        }

        #endregion Constructor
        #region Properties

        public double ParametricCMCl { get; set; }                      // CMC(l:c) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricCMCc { get; set; }                      // CMC(l:c) cvalue (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00l { get; set; }                      // dE2000 l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00c { get; set; }                      // dE2000 c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE00h { get; set; }                      // dE2000 h value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94l { get; set; }                      // Table E94 (Textiles) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94c { get; set; }                      // Table E94 (Textiles) c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94h { get; set; }                      // Table E94 (Textiles) h value (OPQ/MPQ context menu / Tolerance setting)

        /// <summary>
        /// These SP fields are only set through their property setters, since no constructor
        /// assigns them.
        /// </summary>
        public double ParametricE94SPl { get; set; }                      // Table E94 (Textiles) l value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94SPc { get; set; }                      // Table E94 (Textiles) c value (OPQ/MPQ context menu / Tolerance setting)

        public double ParametricE94SPh { get; set; }                      // Table E94 (Textiles) h value (OPQ/MPQ context menu / Tolerance setting)

        #endregion Public
    }
    #endregion
    #region Class UserEquationTable
    /// <summary>
    /// ユーザー定義色差式情報
    /// </summary>
    public class UserEquationInfo
    {
        /// <summary>
        /// The prefixes are public constants so that other code can rebuild or recognise default
        /// names; changing either one changes every generated name for every slot.
        /// </summary>
        public const string DefaultFormulaName = "UE";                    // デフォルト式名
        public const string DefaultUserClassName = "UC";                  // デフォルト判定区分名

        /// <summary>
        /// The parameterless constructor leaves every string null. It exists for code that fills
        /// the properties afterwards, such as a deserializer.
        /// </summary>
        public UserEquationInfo()
        {

        }

        public UserEquationInfo(int no)
        {
            // Formula and UserClass start as empty strings rather than null, so a slot made from
            // just a number can be shown or compared without null checks and reads as "not yet
            // defined".
            Formula = string.Empty;
            UserClass = string.Empty;
            FormulaName = DefaultFormulaName + no.ToString();
            UserClassName = DefaultUserClassName + no.ToString();
        }

        public UserEquationInfo(int no, string formula, string userClass)
        {
            Formula = formula;
            UserClass = userClass;
            FormulaName = DefaultFormulaName + no.ToString();
            UserClassName = DefaultUserClassName + no.ToString();
        }

        public UserEquationInfo(string formula, string userClass, string formulaName, string userClassName)
        {
            Formula = formula;
            UserClass = userClass;
            FormulaName = formulaName;
            UserClassName = userClassName;
        }

        public string Formula { get; set; }                              // 式

        public string UserClass { get; set; }                            // 判定区分

        public string FormulaName { get; set; }                          // 式名

        public string UserClassName { get; set; }                        // 判定区分名
    }
    #endregion
    #region Class UserClassData
    /// <summary>
    /// ユーザー定義色差判定区分閾値クラス
    /// </summary>
    public class UserClassData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="num"></param>
        /// <param name="threshold"></param>
        /// <param name="comment"></param>
        /// <param name="isModified"></param>
        public UserClassData(int num, string threshold, string comment, bool isModified = false)
        {
            Num = num;
            Threshold = threshold;
            Comment = comment;
            IsModified = isModified;
        }

        /// <summary>
        /// 判定区分番号
        /// </summary>
        public int Num { get; private set; }

        /// <summary>
        /// 判定区分閾値
        /// </summary>
        public string Threshold { get; private set; }

        /// <summary>
        /// 判定区分コメント
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// 変更可否
        /// </summary>
        public bool IsModified { get; private set; }
    }
    #endregion
}

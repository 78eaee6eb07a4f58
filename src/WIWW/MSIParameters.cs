/*
 * Collects the settings that describe an MSI package to be generated and supplies fixed lookup
 * tables for choosing them. Callers set plain string and bool properties for the file, the product
 * identity, Windows and service pack limits, flags named after Windows Installer ARP properties,
 * reboot behaviour and enforcement switches, and may attach the two ListView controls that hold
 * install and uninstall entries. Four SortedList properties build a fresh table on every read:
 * resolved folder paths with descriptions, Windows versions, service packs and languages, each
 * keyed by display text. GetFolder and GetDescription unpack the two-element string arrays stored
 * as values in the folder table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WIWW {
    /// <summary>
    /// Mutable settings holder in which each scalar property is a bare get/set over a private field
    /// with no checks, so null, empty or malformed strings are stored exactly as given and whatever
    /// consumes these values must cope with them.
    /// </summary>
    public class MSIParameters {

        /// <summary>
        /// Fills in the defaults for a new package: empty file and product names, version 1.0.0,
        /// LCID 1043, new-file mode on, and the reboot and enforcement flags off. The Windows and
        /// service pack limits and both ListView references are not assigned here and stay null,
        /// and the four ARP flags keep the bool default of false, so code reading them before a
        /// caller sets them must expect null or false.
        /// </summary>
        public MSIParameters() {
            //defaults for creation of MSI
            s_FileName = "";
            b_NewFile = true;

            s_ProductName = "";
            // The version is held as text, so nothing checks its dotted format; any string,
            // including an empty one, is accepted.
            s_ProductVersion = "1.0.0";
            // Stored as a decimal string, the same form as the values in sl_Languages, where 1043
            // is the value paired with "Dutch - Netherlands".
            s_ProductLCID = "1043";

            b_InstallReboot = false;
            b_UnInstallReboot = false;
            b_LanguageEnforced = false;
            b_WindowsVersionEnforced = false;
        }


        #region main parameters

        private string filename;
        /// <summary>
        /// Target file name for the package; it starts empty and no path validation is done on
        /// assignment.
        /// </summary>
        public string s_FileName {
            get { return filename; }
            set { filename = value; }
        }

        private string s_WindowsLimitSelected;
        /// <summary>
        /// Held as a string with the same form as the values of sl_WindowsVersions, for example
        /// "501"; it stays null until a caller assigns it.
        /// </summary>
        public string s_WindowsLimit {
            get { return s_WindowsLimitSelected; }
            set { s_WindowsLimitSelected = value; }
        }

        private string s_ServicepackLimitSelected;
        /// <summary>
        /// Same string form as the values of sl_SPVersions, "0" to "6"; null until assigned.
        /// </summary>
        public string s_ServicepackLimit {
            get { return s_ServicepackLimitSelected; }
            set { s_ServicepackLimitSelected = value; }
        }

        private string s_Version;
        public string s_ProductVersion {
            get { return s_Version; }
            set { s_Version = value; }
        }

        private string s_LCIDSelected;
        /// <summary>
        /// Not tied to b_LanguageEnforced: setting one never changes the other, so a consumer has
        /// to read both.
        /// </summary>
        public string s_ProductLCID {
            get { return s_LCIDSelected; }
            set { s_LCIDSelected = value; }
        }

        private string s_Name;
        public string s_ProductName {
            get { return s_Name; }
            set { s_Name = value; }
        }

        /// <summary>
        /// Stores a reference to the ListView control, not a copy of its items, so items added to
        /// or removed from the control later are seen through this property.
        /// </summary>
        private ListView v_InstallControl;
        public ListView lv_Install {
            get { return v_InstallControl; }
            set { v_InstallControl = value; }
        }

        private ListView v_UnInstallControl;
        /// <summary>
        /// Same reference semantics as lv_Install; null until a caller assigns a control.
        /// </summary>
        public ListView lv_UnInstall {
            get { return v_UnInstallControl; }
            set { v_UnInstallControl = value; }
        }


        private bool b_EnforceNewFile;
        /// <summary>
        /// The only bool the constructor sets to true; every other flag starts false.
        /// </summary>
        public bool b_NewFile {
            get { return b_EnforceNewFile; }
            set { b_EnforceNewFile = value; }
        }

        private bool b_EnforceARPNOMODIFY;
        /// <summary>
        /// The four ARP flags are not touched by the constructor, so they start at the bool default
        /// of false and change only when a caller sets them.
        /// </summary>
        public bool b_ARPNOMODIFY {
            get { return b_EnforceARPNOMODIFY; }
            set { b_EnforceARPNOMODIFY = value; }
        }

        private bool b_EnforceARPNOREMOVE;
        public bool b_ARPNOREMOVE {
            get { return b_EnforceARPNOREMOVE; }
            set { b_EnforceARPNOREMOVE = value; }
        }

        private bool b_EnforceARPNOREPAIR;
        public bool b_ARPNOREPAIR {
            get { return b_EnforceARPNOREPAIR; }
            set { b_EnforceARPNOREPAIR = value; }
        }

        private bool b_EnforceARPSYSTEMCOMPONENT;
        public bool b_ARPSYSTEMCOMPONENT {
            get { return b_EnforceARPSYSTEMCOMPONENT; }
            set { b_EnforceARPSYSTEMCOMPONENT = value; }
        }

        private bool b_EnforceInstallReboot;
        /// <summary>
        /// Install and uninstall reboot flags are independent; both default to false in the
        /// constructor.
        /// </summary>
        public bool b_InstallReboot {
            get { return b_EnforceInstallReboot; }
            set { b_EnforceInstallReboot = value; }
        }

        private bool b_EnforceUnInstallReboot;
        public bool b_UnInstallReboot {
            get { return b_EnforceUnInstallReboot; }
            set { b_EnforceUnInstallReboot = value; }
        }


        private bool b_EnforceLCID;
        public bool b_LanguageEnforced {
            get { return b_EnforceLCID; }
            set { b_EnforceLCID = value; }
        }

        private bool b_EnforceWindowsVersion;
        /// <summary>
        /// Independent of s_WindowsLimit and s_ServicepackLimit: the limits keep their values
        /// whether this flag is true or false.
        /// </summary>
        public bool b_WindowsVersionEnforced {
            get { return b_EnforceWindowsVersion; }
            set { b_EnforceWindowsVersion = value; }
        }
                

        #endregion main parameters

        #region Wix SortedLists

        #region GetFolderPathFromCSIDL list

        /// <summary>
        /// Overwritten with a newly built list on every read of the property below.
        /// </summary>
        private SortedList sl_ProductProperties;
        /// <summary>
        /// Maps a bracketed folder property name to a two-element string array: index 0 is the path
        /// resolved through CSIDLPath, index 1 a description. Because SortedList orders by key,
        /// enumeration follows key order, not the order of the Add calls; for example
        /// "[AdminToolsFolder]" enumerates first even though it is added eleventh.
        /// </summary>
        public SortedList sl_WindowsInstallerProperties {
            get {
                // A new list per read means callers never share one table, but each read repeats
                // all 24 path lookups, so a caller that reads this inside a loop pays for every
                // lookup each time.
                sl_ProductProperties = new SortedList();
                // One helper instance serves all lookups; the integer passed to CSIDLPath selects
                // the folder, and its result becomes element 0 of each value array.
                GetFolderPathFromCSIDL slPath = new GetFolderPathFromCSIDL();

                // Keys ending in " Common" mark the all-users variant of the same bracketed name.
                // Element order inside each array matters: GetFolder reads index 0 and
                // GetDescription reads index 1.
                sl_ProductProperties.Add("[DesktopFolder] Common",
                    new string[] { 
                        slPath.CSIDLPath(25),
                        "Full path to the Desktop folder for All Users." 
                    });

                // A key that is a prefix of another sorts first, so "[DesktopFolder]" enumerates
                // before "[DesktopFolder] Common" although it is added second.
                sl_ProductProperties.Add("[DesktopFolder]",
                    new string[] { 
                        slPath.CSIDLPath(16),
                        "Full path to the Desktop folder for the current user." 
                    });

                sl_ProductProperties.Add("[ProgramMenuFolder] Common",
                    new string[] { 
                        slPath.CSIDLPath(23),
                        "Full path to the Program menu folder for All Users." 
                    });

                sl_ProductProperties.Add("[ProgramMenuFolder]",
                    new string[] { 
                        slPath.CSIDLPath(2),
                        "Full path to the Program Menu folder for the current user." 
                    });

                sl_ProductProperties.Add("[StartMenuFolder] Common",
                     new string[] { 
                        slPath.CSIDLPath(22),
                        "Full path to Start Menu folder for All Users." 
                    });

                sl_ProductProperties.Add("[StartMenuFolder]",
                     new string[] { 
                        slPath.CSIDLPath(11),
                        "Full path to Start Menu folder for the current user." 
                    });

                sl_ProductProperties.Add("[StartUpFolder] Common",
                     new string[] { 
                        slPath.CSIDLPath(24),
                        "Full path to Start Up folder for All Users." 
                    });

                sl_ProductProperties.Add("[StartUpFolder]",
                     new string[] { 
                        slPath.CSIDLPath(7),
                        "Full path to Start Up folder for the current user. " 
                    });

                sl_ProductProperties.Add("[TemplateFolder] Common",
                    new string[] { 
                        slPath.CSIDLPath(45),
                        "Full path to the Template folder for All Users." 
                    });

                sl_ProductProperties.Add("[TemplateFolder]",
                    new string[] { 
                        slPath.CSIDLPath(21),
                        "Full path to the Template folder for the current user." 
                    });

                // Keys must stay distinct: SortedList.Add throws ArgumentException on a duplicate,
                // so adding another pair needs a new name or suffix.
                sl_ProductProperties.Add("[AdminToolsFolder] Common",
                     new string[] { 
                        slPath.CSIDLPath(47),
                        "Full path to the File System directory that stores administrative tools for All Users." 
                    });

                sl_ProductProperties.Add("[AdminToolsFolder]",
                     new string[] { 
                        slPath.CSIDLPath(48),
                        "Full path to the file system directory that stores administrative tools for the current user." 
                    });

                // From here on each bracketed name appears once, with no " Common" twin.
                sl_ProductProperties.Add("[AppDataFolder]",
                    new string[] { 
                        slPath.CSIDLPath(26),
                        "Full path to the Application Data folder for the current user." 
                    });

                sl_ProductProperties.Add("[CommonAppDataFolder]",
                    new string[] { 
                        slPath.CSIDLPath(35),
                        "Full path to the file directory that contains application data for All Users." 
                    });

                sl_ProductProperties.Add("[FavoritesFolder]", 
                    new string[] { 
                        slPath.CSIDLPath(6),
                        "Full path of the Favorites folder for the current user. " 
                    });

                sl_ProductProperties.Add("[PersonalFolder]", 
                    new string[] { 
                        slPath.CSIDLPath(5),
                        "Full path to the Personal folder for the current user." 
                    });

                sl_ProductProperties.Add("[SendToFolder]", 
                    new string[] { 
                        slPath.CSIDLPath(9),
                        "Full path to the SendTo folder for the current user." 
                    });

                sl_ProductProperties.Add("[FontsFolder]",
                    new string[] { 
                        slPath.CSIDLPath(20),
                        "Full path to the System Fonts folder." 
                    });

                sl_ProductProperties.Add("[ProgramFilesFolder]",
                    new string[] { 
                        slPath.CSIDLPath(38),
                        "Full path to the Program Files folder for the current user." 
                    });

                sl_ProductProperties.Add("[CommonFilesFolder]",
                    new string[] { 
                        slPath.CSIDLPath(43),
                        "Full path to the Common Files folder for the current user." 
                    });

                sl_ProductProperties.Add("[WindowsFolder]",
                    new string[] { 
                        slPath.CSIDLPath(36),
                        "Full path to the Windows folder for the current user." 
                    });

                sl_ProductProperties.Add("[SystemFolder]",
                    new string[] { 
                        slPath.CSIDLPath(37),
                        "Full path to the System folder for the current user." 
                    });

                sl_ProductProperties.Add("[LocalAppDataFolder]",
                    new string[] { 
                        slPath.CSIDLPath(28),
                        "Full path to the file system directory that serves as the data repository for local (nonroaming) applications." 
                    });

                sl_ProductProperties.Add("[MyPicturesFolder]",
                    new string[] { 
                        slPath.CSIDLPath(39),
                        "Full path to the MyPictures folder." 
                    });

                // The list returned is the one just stored in the field; a caller can modify it
                // without affecting later reads, which rebuild from scratch.
                return sl_ProductProperties;
            }
            // Assigns the backing field, which the getter replaces with a new list on its next
            // read.
            set {
                sl_ProductProperties = value;
            }
        }

        /// <summary>
        /// Expects one value taken from sl_WindowsInstallerProperties, for example
        /// list["[FontsFolder]"] or list.GetByIndex(i), and returns element 0, the path. A
        /// non-array argument throws InvalidCastException; a key missing from the list makes the
        /// indexer return null, and GetValue on that null throws NullReferenceException; an empty
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public string GetFolder(object slObject) {
            // Casting to Array rather than string[] accepts any array type, and GetValue plus
            // ToString turns whatever element sits at that index into text.
            Array myarr = (Array)slObject;
            return myarr.GetValue(0).ToString();
        }

        /// <summary>
        /// Same contract as GetFolder but reads element 1, so the array needs at least two
        /// elements; a one-element array throws IndexOutOfRangeException here while GetFolder would
        /// still succeed.
        /// </summary>
        public string GetDescription(object slObject) {
            Array myarr = (Array)slObject;
            return myarr.GetValue(1).ToString();
        }

        #endregion GetFolderPathFromCSIDL list

        #region WindowsVersion list

        private SortedList sl_VersionList;
        /// <summary>
        /// Maps a display name to a version string, rebuilt on every read. Sorted by key, the order
        /// comes out as "Any Windows version", "Windows 2000 Professional/Server", "Windows 2003
        /// Server", "Windows 2008 Server", "Windows Vista", "Windows XP", since digits sort before
        /// letters and "V" before "X".
        /// </summary>
        public SortedList sl_WindowsVersions {
            get {
                sl_VersionList = new SortedList();
                
                // Labelled as any version, paired with "0"; it also sorts first because "A"
                // precedes "W".
                sl_VersionList.Add("Any Windows version", "0");
                sl_VersionList.Add("Windows 2000 Professional/Server", "500");
                sl_VersionList.Add("Windows XP", "501");
                sl_VersionList.Add("Windows 2003 Server", "502");
                sl_VersionList.Add("Windows Vista", "600");
                // Shares the value "600" with the Vista entry; Add only checks keys, so this is
                // accepted. A reverse lookup by value is ambiguous: IndexOfValue("600") returns
                // the first match in key order, which is "Windows 2008 Server".
                sl_VersionList.Add("Windows 2008 Server", "600");
                
                return sl_VersionList;
            }
        }

        #endregion WindowsVersion list

        #region Servicepack list

        private SortedList sl_ServicePackList;
        /// <summary>
        /// Maps a display name to a service pack number as a string, rebuilt on every read. With
        /// single-digit numbers, key order matches numeric order; a "Servicepack 10" key would sort
        /// between "Servicepack 1" and "Servicepack 2".
        /// </summary>
        public SortedList sl_SPVersions {
            get {
                sl_ServicePackList = new SortedList();

                // "Any servicepack" is paired with "0" and sorts before every "Servicepack" key
                // since "A" precedes "S".
                sl_ServicePackList.Add("Any servicepack", "0");
                sl_ServicePackList.Add("Servicepack 1", "1");
                sl_ServicePackList.Add("Servicepack 2", "2");
                sl_ServicePackList.Add("Servicepack 3", "3");
                sl_ServicePackList.Add("Servicepack 4", "4");
                sl_ServicePackList.Add("Servicepack 5", "5");
                sl_ServicePackList.Add("Servicepack 6", "6");

                return sl_ServicePackList;
            }
        }

        #endregion Servicepack list

        #region Language list

        private SortedList sl_LanguageList;
        /// <summary>
        /// Maps a display name to a decimal LCID string, rebuilt on every read, so a caller can
        /// show the names in order and assign the chosen value to s_ProductLCID. Key order replaces
        /// insertion order: "Arabic - Algeria" is added after "Arabic - Saudi Arabia" but
        /// enumerates before it.
        /// </summary>
        public SortedList sl_Languages {
            get {
                sl_LanguageList = new SortedList();
                
                sl_LanguageList.Add("Afrikaans - South Africa", "1078");
                sl_LanguageList.Add("Albanian - Albania", "1052");
                sl_LanguageList.Add("Amharic - Ethiopia", "1118");
                sl_LanguageList.Add("Arabic - Saudi Arabia", "1025");
                sl_LanguageList.Add("Arabic - Algeria", "5121");
                sl_LanguageList.Add("Arabic - Bahrain", "15361");
                sl_LanguageList.Add("Arabic - Egypt", "3073");
                sl_LanguageList.Add("Arabic - Iraq", "2049");
                sl_LanguageList.Add("Arabic - Jordan", "11265");
                sl_LanguageList.Add("Arabic - Kuwait", "13313");
                sl_LanguageList.Add("Arabic - Lebanon", "12289");
                sl_LanguageList.Add("Arabic - Libya", "4097");
                sl_LanguageList.Add("Arabic - Morocco", "6145");
                sl_LanguageList.Add("Arabic - Oman", "8193");
                sl_LanguageList.Add("Arabic - Qatar", "16385");
                sl_LanguageList.Add("Arabic - Syria", "10241");
                sl_LanguageList.Add("Arabic - Tunisia", "7169");
                sl_LanguageList.Add("Arabic - U.A.E.", "14337");
                sl_LanguageList.Add("Arabic - Yemen", "9217");
                sl_LanguageList.Add("Armenian - Armenia", "1067");
                sl_LanguageList.Add("Assamese", "1101");
                sl_LanguageList.Add("Azeri (Cyrillic)", "2092");
                sl_LanguageList.Add("Azeri (Latin)", "1068");
                sl_LanguageList.Add("Basque", "1069");
                sl_LanguageList.Add("Belarusian", "1059");
                sl_LanguageList.Add("Bengali (India)", "1093");
                sl_LanguageList.Add("Bengali (Bangladesh)", "2117");
                sl_LanguageList.Add("Bosnian (Bosnia/Herzegovina)", "5146");
                sl_LanguageList.Add("Bulgarian", "1026");
                sl_LanguageList.Add("Burmese", "1109");
                sl_LanguageList.Add("Catalan", "1027");
                sl_LanguageList.Add("Cherokee - United States", "1116");
                sl_LanguageList.Add("Chinese - People's Republic of China", "2052");
                sl_LanguageList.Add("Chinese - Singapore", "4100");
                sl_LanguageList.Add("Chinese - Taiwan", "1028");
                sl_LanguageList.Add("Chinese - Hong Kong SAR", "3076");
                sl_LanguageList.Add("Chinese - Macao SAR", "5124");
                sl_LanguageList.Add("Croatian", "1050");
                sl_LanguageList.Add("Croatian (Bosnia/Herzegovina)", "4122");
                sl_LanguageList.Add("Czech", "1029");
                sl_LanguageList.Add("Danish", "1030");
                sl_LanguageList.Add("Divehi", "1125");
                // The value paired here is the constructor's default for s_ProductLCID.
                sl_LanguageList.Add("Dutch - Netherlands", "1043");
                sl_LanguageList.Add("Dutch - Belgium", "2067");
                sl_LanguageList.Add("Edo", "1126");
                sl_LanguageList.Add("English - United States", "1033");
                sl_LanguageList.Add("English - United Kingdom", "2057");
                sl_LanguageList.Add("English - Australia", "3081");
                sl_LanguageList.Add("English - Belize", "10249");
                sl_LanguageList.Add("English - Canada", "4105");
                sl_LanguageList.Add("English - Caribbean", "9225");
                sl_LanguageList.Add("English - Hong Kong SAR", "15369");
                sl_LanguageList.Add("English - India", "16393");
                sl_LanguageList.Add("English - Indonesia", "14345");
                sl_LanguageList.Add("English - Ireland", "6153");
                sl_LanguageList.Add("English - Jamaica", "8201");
                sl_LanguageList.Add("English - Malaysia", "17417");
                sl_LanguageList.Add("English - New Zealand", "5129");
                sl_LanguageList.Add("English - Philippines", "13321");
                sl_LanguageList.Add("English - Singapore", "18441");
                sl_LanguageList.Add("English - South Africa", "7177");
                sl_LanguageList.Add("English - Trinidad", "11273");
                sl_LanguageList.Add("English - Zimbabwe", "12297");
                sl_LanguageList.Add("Estonian", "1061");
                sl_LanguageList.Add("Faroese", "1080");
                sl_LanguageList.Add("Farsi", "1065");
                sl_LanguageList.Add("Filipino", "1124");
                sl_LanguageList.Add("Finnish", "1035");
                sl_LanguageList.Add("French - France", "1036");
                sl_LanguageList.Add("French - Belgium", "2060");
                sl_LanguageList.Add("French - Cameroon", "11276");
                sl_LanguageList.Add("French - Canada", "3084");
                sl_LanguageList.Add("French - Democratic Rep. of Congo", "9228");
                sl_LanguageList.Add("French - Cote d'Ivoire", "12300");
                sl_LanguageList.Add("French - Haiti", "15372");
                sl_LanguageList.Add("French - Luxembourg", "5132");
                sl_LanguageList.Add("French - Mali", "13324");
                sl_LanguageList.Add("French - Monaco", "6156");
                sl_LanguageList.Add("French - Morocco", "14348");
                sl_LanguageList.Add("French - North Africa", "58380");
                sl_LanguageList.Add("French - Reunion", "8204");
                sl_LanguageList.Add("French - Senegal", "10252");
                sl_LanguageList.Add("French - Switzerland", "4108");
                sl_LanguageList.Add("French - West Indies", "7180");
                sl_LanguageList.Add("Frisian - Netherlands", "1122");
                sl_LanguageList.Add("Fulfulde - Nigeria", "1127");
                // The parameterless SortedList uses Comparer.Default, which compares strings by
                // the current culture rather than ordinally, so this key sorts after "Fulfulde -
                // Nigeria"; a plain ordinal comparison would place the uppercase "FY" before
                // "Faroese".
                sl_LanguageList.Add("FYRO Macedonian", "1071");
                sl_LanguageList.Add("Gaelic (Ireland)", "2108");
                sl_LanguageList.Add("Gaelic (Scotland)", "1084");
                sl_LanguageList.Add("Galician", "1110");
                sl_LanguageList.Add("Georgian", "1079");
                sl_LanguageList.Add("German - Germany", "1031");
                sl_LanguageList.Add("German - Austria", "3079");
                sl_LanguageList.Add("German - Liechtenstein", "5127");
                sl_LanguageList.Add("German - Luxembourg", "4103");
                sl_LanguageList.Add("German - Switzerland", "2055");
                sl_LanguageList.Add("Greek", "1032");
                sl_LanguageList.Add("Guarani - Paraguay", "1140");
                sl_LanguageList.Add("Gujarati", "1095");
                sl_LanguageList.Add("Hausa - Nigeria", "1128");
                sl_LanguageList.Add("Hawaiian - United States", "1141");
                sl_LanguageList.Add("Hebrew", "1037");
                sl_LanguageList.Add("Hindi", "1081");
                sl_LanguageList.Add("Hungarian", "1038");
                sl_LanguageList.Add("Ibibio - Nigeria", "1129");
                sl_LanguageList.Add("Icelandic", "1039");
                sl_LanguageList.Add("Igbo - Nigeria", "1136");
                sl_LanguageList.Add("Indonesian", "1057");
                sl_LanguageList.Add("Inuktitut", "1117");
                sl_LanguageList.Add("Italian - Italy", "1040");
                sl_LanguageList.Add("Italian - Switzerland", "2064");
                sl_LanguageList.Add("Japanese", "1041");
                sl_LanguageList.Add("Kannada", "1099");
                sl_LanguageList.Add("Kanuri - Nigeria", "1137");
                sl_LanguageList.Add("Kashmiri", "2144");
                sl_LanguageList.Add("Kashmiri (Arabic)", "1120");
                sl_LanguageList.Add("Kazakh", "1087");
                sl_LanguageList.Add("Khmer", "1107");
                sl_LanguageList.Add("Konkani", "1111");
                sl_LanguageList.Add("Korean", "1042");
                sl_LanguageList.Add("Kyrgyz (Cyrillic)", "1088");
                sl_LanguageList.Add("Lao", "1108");
                sl_LanguageList.Add("Latin", "1142");
                sl_LanguageList.Add("Latvian", "1062");
                sl_LanguageList.Add("Lithuanian", "1063");
                sl_LanguageList.Add("Malay - Malaysia", "1086");
                sl_LanguageList.Add("Malay - Brunei Darussalam", "2110");
                sl_LanguageList.Add("Malayalam", "1100");
                sl_LanguageList.Add("Maltese", "1082");
                sl_LanguageList.Add("Manipuri", "1112");
                sl_LanguageList.Add("Maori - New Zealand", "1153");
                sl_LanguageList.Add("Marathi", "1102");
                sl_LanguageList.Add("Mongolian (Cyrillic)", "1104");
                sl_LanguageList.Add("Mongolian (Mongolian)", "2128");
                sl_LanguageList.Add("Nepali", "1121");
                sl_LanguageList.Add("Nepali - India", "2145");
                // Non-ASCII keys such as this one are also ordered by the current culture, so the
                // exact enumeration order can differ between cultures.
                sl_LanguageList.Add("Norwegian (Bokmål)", "1044");
                sl_LanguageList.Add("Norwegian (Nynorsk)", "2068");
                sl_LanguageList.Add("Oriya", "1096");
                sl_LanguageList.Add("Oromo", "1138");
                sl_LanguageList.Add("Papiamentu", "1145");
                sl_LanguageList.Add("Pashto", "1123");
                sl_LanguageList.Add("Polish", "1045");
                sl_LanguageList.Add("Portuguese - Brazil", "1046");
                sl_LanguageList.Add("Portuguese - Portugal", "2070");
                sl_LanguageList.Add("Punjabi", "1094");
                sl_LanguageList.Add("Punjabi (Pakistan)", "2118");
                sl_LanguageList.Add("Quecha - Bolivia", "1131");
                sl_LanguageList.Add("Quecha - Ecuador", "2155");
                sl_LanguageList.Add("Quecha - Peru", "3179");
                sl_LanguageList.Add("Rhaeto-Romanic", "1047");
                sl_LanguageList.Add("Romanian", "1048");
                sl_LanguageList.Add("Romanian - Moldava", "2072");
                sl_LanguageList.Add("Russian", "1049");
                sl_LanguageList.Add("Russian - Moldava", "2073");
                sl_LanguageList.Add("Sami (Lappish)", "1083");
                sl_LanguageList.Add("Sanskrit", "1103");
                sl_LanguageList.Add("Sepedi", "1132");
                sl_LanguageList.Add("Serbian (Cyrillic)", "3098");
                sl_LanguageList.Add("Serbian (Latin)", "2074");
                sl_LanguageList.Add("Sindhi - India", "1113");
                sl_LanguageList.Add("Sindhi - Pakistan", "2137");
                sl_LanguageList.Add("Sinhalese - Sri Lanka", "1115");
                sl_LanguageList.Add("Slovak", "1051");
                sl_LanguageList.Add("Slovenian", "1060");
                sl_LanguageList.Add("Somali", "1143");
                sl_LanguageList.Add("Sorbian", "1070");
                // The two Spain keys differ only in their parenthesised suffix, which keeps them
                // distinct for Add and places them next to each other in key order.
                sl_LanguageList.Add("Spanish - Spain (Modern Sort)", "3082");
                sl_LanguageList.Add("Spanish - Spain (Traditional Sort)", "1034");
                sl_LanguageList.Add("Spanish - Argentina", "11274");
                sl_LanguageList.Add("Spanish - Bolivia", "16394");
                sl_LanguageList.Add("Spanish - Chile", "13322");
                sl_LanguageList.Add("Spanish - Colombia", "9226");
                sl_LanguageList.Add("Spanish - Costa Rica", "5130");
                sl_LanguageList.Add("Spanish - Dominican Republic", "7178");
                sl_LanguageList.Add("Spanish - Ecuador", "12298");
                sl_LanguageList.Add("Spanish - El Salvador", "17418");
                sl_LanguageList.Add("Spanish - Guatemala", "4106");
                sl_LanguageList.Add("Spanish - Honduras", "18442");
                sl_LanguageList.Add("Spanish - Latin America", "58378");
                sl_LanguageList.Add("Spanish - Mexico", "2058");
                sl_LanguageList.Add("Spanish - Nicaragua", "19466");
                sl_LanguageList.Add("Spanish - Panama", "6154");
                sl_LanguageList.Add("Spanish - Paraguay", "15370");
                sl_LanguageList.Add("Spanish - Peru", "10250");
                sl_LanguageList.Add("Spanish - Puerto Rico", "20490");
                sl_LanguageList.Add("Spanish - United States", "21514");
                sl_LanguageList.Add("Spanish - Uruguay", "14346");
                sl_LanguageList.Add("Spanish - Venezuela", "8202");
                sl_LanguageList.Add("Sutu", "1072");
                sl_LanguageList.Add("Swahili", "1089");
                sl_LanguageList.Add("Swedish", "1053");
                sl_LanguageList.Add("Swedish - Finland", "2077");
                sl_LanguageList.Add("Syriac", "1114");
                sl_LanguageList.Add("Tajik", "1064");
                sl_LanguageList.Add("Tamazight (Arabic)", "1119");
                sl_LanguageList.Add("Tamazight (Latin)", "2143");
                sl_LanguageList.Add("Tamil", "1097");
                sl_LanguageList.Add("Tatar", "1092");
                sl_LanguageList.Add("Telugu", "1098");
                sl_LanguageList.Add("Thai", "1054");
                sl_LanguageList.Add("Tibetan - Bhutan", "2129");
                sl_LanguageList.Add("Tibetan - People's Republic of China", "1105");
                sl_LanguageList.Add("Tigrigna - Eritrea", "2163");
                sl_LanguageList.Add("Tigrigna - Ethiopia", "1139");
                sl_LanguageList.Add("Tsonga", "1073");
                sl_LanguageList.Add("Tswana", "1074");
                sl_LanguageList.Add("Turkish", "1055");
                sl_LanguageList.Add("Turkmen", "1090");
                sl_LanguageList.Add("Uighur - China", "1152");
                sl_LanguageList.Add("Ukrainian", "1058");
                sl_LanguageList.Add("Urdu", "1056");
                sl_LanguageList.Add("Urdu - India", "2080");
                sl_LanguageList.Add("Uzbek (Cyrillic)", "2115");
                sl_LanguageList.Add("Uzbek (Latin)", "1091");
                sl_LanguageList.Add("Venda", "1075");
                sl_LanguageList.Add("Vietnamese", "1066");
                sl_LanguageList.Add("Welsh", "1106");
                sl_LanguageList.Add("Xhosa", "1076");
                sl_LanguageList.Add("Yi", "1144");
                sl_LanguageList.Add("Yiddish", "1085");
                sl_LanguageList.Add("Yoruba", "1130");
                sl_LanguageList.Add("Zulu", "1077");

                // Like the other tables, the caller gets a list of its own; changes to it do not
                // carry over to the next read.
                return sl_LanguageList;
            }
        }
        #endregion Language list


        #endregion Wix SortedLists
    }
}

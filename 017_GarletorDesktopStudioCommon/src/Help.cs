/*
 * Declares numeric help topic identifiers as public constants, one for each dialog, wizard page or
 * view named. Values are grouped into ranges by area. The view groups use UInt32 and the other
 * groups use int. No value appears twice across the class, so a new identifier must fall outside
 * every range already in use.
 */
using System;


namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Constant Help choicies
	/// </summary>
	public class Help
	{
		/// <summary>
		/// Typed UInt32 rather than int, like the 2300 group, so code that expects int needs a
		/// cast.
		/// </summary>
		public const UInt32 HIDD_NEW_VIEW					= 147;
		public const UInt32 HIDD_MANAGE_VIEWS				= 148;
		public const UInt32 HIDD_CUSTOMIZE_VIEW				= 151;


		/// <summary>
		/// The main dialog range runs from 2000 to 2034 here and continues with 2035 to 2039 at the
		/// end of the class.
		/// </summary>
		public const int HIDD_ADDING_A_SYNERGY_SERVER = 2000;
		public const int HIDD_EDITING_A_SYNERGY_SERVER = 2001;
		public const int HIDD_SELECTING_A_SYNERGY_SERVER = 2002;
		public const int HIDD_SYNERGY_SERVERS = 2003;
		public const int HIDD_EDITING_A_SYNERGY_SERVER_PROFILE = 2004;
		public const int HIDD_ENTERING_A_TRANSLATION_MEMORY_PASSWORD = 2005;
		public const int HIDD_ENTERING_A_TRANSLATION_MEMORY_USERID = 2006;
		public const int HIDD_CALCULATING_TRANSLATION_PROGRESS = 2007;
		public const int HIDD_UPDATING_FILE_STATUS = 2008;
		public const int HIDD_CHOOSING_A_TRANSLATION_MEMORY = 2009;
		public const int HIDD_FINALIZING_FILES = 2010;
		public const int HIDD_SELECTING_FINALIZE_FILES_OPTIONS = 2011;
		public const int HIDD_PROCESSING_FINALIZE_FILES = 2012;
		public const int HIDD_SELECTING_FILES_FOR_CALCULATE_TRANSLATION_PROGRESS = 2013;
		public const int HIDD_SELECTING_FILES_FOR_CREATE_PROJECT_PACKAGE = 2014;
		public const int HIDD_SELECTING_FILES_FOR_CREATE_RETURN_PACKAGE = 2015;
		public const int HIDD_UPDATING_TRANSLATION_MEMORY = 2016;
		public const int HIDD_SELECTING_CREATE_PROJECT_PACKAGE_OPTIONS = 2017;
		public const int HIDD_EDITING_PROJECT_PACKAGES = 2018;
		public const int HIDD_PROCESSING_CREATE_PROJECT_PACKAGE = 2019;
		public const int HIDD_SELECTING_CREATE_RETURN_PACKAGE_OPTIONS = 2020;
		public const int HIDD_PROCESSING_CREATE_RETURN_PACKAGE = 2021;
		public const int HIDD_MOVING_FILES_TO_A_PACKAGE = 2022;
		public const int HIDD_PREVIEWING_A_PACKAGE_BEFORE_OPENING = 2023;
		public const int HIDD_PROCESSING_OPEN_PACKAGE = 2024;
		public const int HIDD_ADDING_A_TRANSLATION_MEMORY_SERVER = 2025;
		public const int HIDD_EDITING_A_TRANSLATION_MEMORY_SERVER = 2026;
		public const int HIDD_SELECTING_A_SERVER_BASED_TRANSLATION_MEMORY = 2027;
		public const int HIDD_EDITING_A_TRANSLATION_MEMORY_SERVER_PROFILE = 2028;
		public const int HIDD_TRANSLATION_MEMORY_SERVERS = 2029;
		public const int HIDD_VERIFYING_FILES = 2030;
        /// <summary>
        /// These four end the first run of dialog identifiers. The next free number in this range
        /// is 2040, because 2035 to 2039 are declared further down.
        /// </summary>
        public const int HIDD_VIEWING_AUTOMATIC_TASK_RESULTS = 2031;
        public const int HIDD_ADDING_A_CUSTOMER = 2032;
        public const int HIDD_CUSTOMERS = 2033;
        public const int HIDD_CHANGING_PROJECT_SETTINGS = 2034;

		/// <summary>
		/// Option pages take 2100 to 2105.
		/// </summary>
		public const int HIDD_SELECTING_START_VIEW_OPTIONS = 2100;
		public const int HIDD_CHANGING_USER_INTERFACE_LANGUAGE = 2101;
		public const int HIDD_SETTING_GENERAL_OPTIONS = 2102;
		public const int HIDD_SELECTING_CONNECTION_OPTIONS = 2103;
		public const int HIDD_SELECTING_TRANSLATION_OPTIONS = 2104;
		public const int HIDD_SELECTING_FILETYPES_OPTIONS = 2105;

		/// <summary>
		/// 2200 to 2210 cover the project setup steps named below.
		/// </summary>
		public const int HIDD_ADDING_PREVIOUS_BILINGUAL_FILES = 2200;
		public const int HIDD_SETTING_PROJECT_DETAILS = 2201;
		public const int HIDD_ADDING_PROJECT_FILES = 2202;
		public const int HIDD_SETTING_PROJECT_LANGUAGES = 2203;
		public const int HIDD_PROCESSING_PROJECT = 2204;
		public const int HIDD_SELECTING_PROJECT_SETTINGS = 2205;
		public const int HIDD_SELECTING_PROJECT_TYPE = 2206;
		public const int HIDD_REVIEWING_PROJECT_SUMMARY = 2207;
		public const int HIDD_ADDING_TRANSLATION_MEMORIES = 2208;
		public const int HIDD_ADDING_PROJECT_FILES_OPTIONS = 2209;
		public const int HIDD_ADDING_TERMBASES = 2210;
		
		/// <summary>
		/// A separate run from 2250 to 2253, kept apart from the 2200 group.
		/// </summary>
		public const int HIDD_ADDING_SETTINGS_GROUP					= 2250;
		public const int HIDD_ADDING_STATUS							= 2251;               
		public const int HIDD_CREATING_TEMPLATE						= 2252;               
		public const int HIDD_SELECTING_FILE_TYPE					= 2253;               

		/// <summary>
		/// View identifiers from 2300 to 2303, typed UInt32 like the 147 to 151 group.
		/// </summary>
		public const UInt32 HIDD_PROJECT						= 2300;
		public const UInt32 HIDD_FILES							= 2301;
		public const UInt32 HIDD_HOME							= 2302;
		public const UInt32 HIDD_REPORTS						= 2303;


		/// <summary>
		/// These continue the 2000 range after 2034, even though they sit after the 2300 group.
		/// 2039 below is the highest value in that range.
		/// </summary>
		public const int HIDD_TERMBASE_SERVERS						= 2035;
		public const int HIDD_ADDING_A_TERMBASE_SERVER				= 2036;
		public const int HIDD_EDITING_A_TERMBASE_SERVER				= 2037;
		public const int HIDD_SELECTING_TERMBASES					= 2038;
		
		public const int HIDD_SETTING_VERIFICATION_PLUGINS_OPTIONS	= 2039;
	}
}

/*
 * Holds the option flags and the history count as static fields that the whole process shares.
 * OptionWindow copies them into its controls when it opens and writes them back on OK.
 */
namespace RalmeTix.hotcopy {
	public class OptionValue {
		public static bool _gCopyBeforeCopyToFolderFileDeleteOn       = false;
		public static bool _gCopyBeforeFileSelectionKeepOn            = false;
		public static bool _gCopyClickQuestionMessageUnshowOn         = false;
		public static bool _gCopyAfterEndMessageUnshowOn              = false;
		public static bool _gCopyClickWindowMinimizedOn               = false;
		public static bool _gApplicationEndSearchConditionUnsaveOn    = false;
		public static bool _gApplicationEndCopyObjectUnsaveOn         = false;
		public static bool _gTopMostOn                                = false;
		/// <summary>
		/// OptionWindow_Load puts this value into a NumericUpDown with the default 0–100 range,
		/// which throws on any value outside that range.
		/// </summary>
		public static int  _gHistoryCount                             = 10;
	}
}

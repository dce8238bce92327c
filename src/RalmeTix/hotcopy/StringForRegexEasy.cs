/*
 * Converts a wildcard pattern to regex text. For example, "*.txt" becomes ".*\.txt$".
 */
using System;

namespace RalmeTix.hotcopy {
	public class StringForRegexEasy {
		public StringForRegexEasy() {
		}

		public string ChangeFileString(string beforRegex) {
			string result = beforRegex;
			// Dots must be escaped first; turning "?" into "." before this step would escape those
			// new dots as well.
			result = result.Replace(".", "\\.");
			result = result.Replace("?", ".");
			result = result.Replace("^", "\\^");
			result = result.Replace("$", "\\$");
			// The whole string gets its anchors here; the patterns inside it get theirs when ";"
			// is turned into "$|^" (a "^.*" or ".*$" matches as ".*" alone does).
			if (result.StartsWith("*") == false) {
				result = "^" + result;
			}
			if (result.EndsWith("*") == false) {
				result = result + "$";
			}
			result = result.Replace("*", ".*");
			result = result.Replace(";", "$|^");
			return result;
		}
	}
}

/*
 * Scales a byte count for display and sets SizeUnit to match. Read SizeUnit only after calling
 * SizeOptimization.
 */
namespace RalmeTix.hotcopy {
	public class SizeCalc {
		public string SizeUnit {
			get { return _SizeUnit; }
		}
		private string _SizeUnit = "バイト";

		public SizeCalc() {
		}

		public double SizeOptimization(double Size) {
			_SizeUnit = "バイト";
			// KB starts at 100 bytes, not 1024. For example, 500 returns about 0.49 with unit KB.
			if (Size >= 100) {
				Size = Size / 1024;
				_SizeUnit = "KB";
			}
			if (Size >= 1024) {
				Size = Size / 1024;
				_SizeUnit = "MB";
			}
			if (Size >= 1024) {
				Size = Size / 1024;
				_SizeUnit = "GB";
			}
			if (Size >= 1024) {
				Size = Size / 1024;
				_SizeUnit = "TB";
			}
			return Size;
		}

	}
}

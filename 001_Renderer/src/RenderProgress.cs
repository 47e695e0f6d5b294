/*
 * Plain holder for render progress display: four numbered passes, each with a title text, an
 * enabled flag and a sub text, plus an overall percentage and an elapsed time kept as a string.
 * Properties only store and return values, with no change notification, validation or formatting.
 * Strings start null, flags start false and the percentage starts at 0.
 */
using System.Windows.Threading;

namespace Renderer
{
	public class RenderProgress
	{
		/// <summary>
		/// Each pass has its own text, flag and sub text. The four sets are independent, so
		/// enabling pass 3 does not depend on pass 2.
		/// </summary>
		private string pass1Text;

		private string pass2Text;

		private string pass3Text;

		private string pass4Text;

		private bool pass1Enabled;

		private bool pass2Enabled;

		private bool pass3Enabled;

		private bool pass4Enabled;

		private string pass1SubText;

		private string pass2SubText;

		private string pass3SubText;

		private string pass4SubText;

		/// <summary>
		/// A float with no range check applied here.
		/// </summary>
		private float renderPercentage;

		/// <summary>
		/// Kept as text, so the writer chooses its format; it is null until set.
		/// </summary>
		private string elapsedTime;

		public string mPass1Text
		{
			get
			{
				return this.pass1Text;
			}
			set
			{
				this.pass1Text = value;
			}
		}

		public string mPass2Text
		{
			get
			{
				return this.pass2Text;
			}
			set
			{
				this.pass2Text = value;
			}
		}

		public string mPass3Text
		{
			get
			{
				return this.pass3Text;
			}
			set
			{
				this.pass3Text = value;
			}
		}

		public string mPass4Text
		{
			get
			{
				return this.pass4Text;
			}
			set
			{
				this.pass4Text = value;
			}
		}

		public bool mPass1Enabled
		{
			get
			{
				return this.pass1Enabled;
			}
			set
			{
				this.pass1Enabled = value;
			}
		}

		public bool mPass2Enabled
		{
			get
			{
				return this.pass2Enabled;
			}
			set
			{
				this.pass2Enabled = value;
			}
		}

		public bool mPass3Enabled
		{
			get
			{
				return this.pass3Enabled;
			}
			set
			{
				this.pass3Enabled = value;
			}
		}

		public bool mPass4Enabled
		{
			get
			{
				return this.pass4Enabled;
			}
			set
			{
				this.pass4Enabled = value;
			}
		}

		public string mPass1SubText
		{
			get
			{
				return this.pass1SubText;
			}
			set
			{
				this.pass1SubText = value;
			}
		}

		public string mPass2SubText
		{
			get
			{
				return this.pass2SubText;
			}
			set
			{
				this.pass2SubText = value;
			}
		}

		public string mPass3SubText
		{
			get
			{
				return this.pass3SubText;
			}
			set
			{
				this.pass3SubText = value;
			}
		}

		public string mPass4SubText
		{
			get
			{
				return this.pass4SubText;
			}
			set
			{
				this.pass4SubText = value;
			}
		}

		public float mRenderPercentage
		{
			get
			{
				return this.renderPercentage;
			}
			set
			{
				this.renderPercentage = value;
			}
		}

		public string mElapsedTime
		{
			get
			{
				return this.elapsedTime;
			}
			set
			{
				this.elapsedTime = value;
			}
		}
	}
}

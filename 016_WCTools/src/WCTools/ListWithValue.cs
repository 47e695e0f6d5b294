/*
 * Pairs a display label with an integer value; ToString returns the label, so list controls show
 * the text.
 */
namespace WCTools
{
	public class ListWithValue
	{
		string label;
		public string Label
		{
			get { return label; }
			set { label = value; }
		}

		int value;
		public int Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public override string ToString()
		{
			return label;
		}
	}
}

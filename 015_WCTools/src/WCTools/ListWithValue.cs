/*
 * Pairs a display label with an integer value; ToString returns the label, so controls that show
 * items through ToString display it.
 */
namespace WCTools
{
	public class ListWithValue
	{
		public string Label { get; set; }

		public int Value { get; set; }

		public override string ToString()
		{
			return this.Label;
		}
	}
}

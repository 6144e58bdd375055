/*
 * A totals view state class with no members beyond an empty constructor.
 */
namespace TeamApp.State.View.Totals
{
	public class TotalsViewState
	{
		public TotalsViewState()
		{

		}
	}
}

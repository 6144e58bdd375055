/*
 * Holds the ordered list of day cards for the time card screen. MapToTimeCards turns a TimeCard
 * payload into one view model per day, and the result is prepended, appended or merged into the
 * cards already held. GetTimeCardEntries turns each day's raw values into display lines and links
 * each line to the Key of its week total.
 */
using System.Collections.Generic;
using System.Linq;
using TeamApp.State.Models;
using TeamWork.Core;

namespace TeamApp.State.Time.Card
{
    public class TimeCardState
    {
        public TimeCardState()
        {
			Cards = new List<TimeCardViewModel>();
        }

        public List<TimeCardViewModel> Cards { get; set; }

		public void ClearState()
		{
			Cards.Clear();
		}

		public void AddTopTimeCards(TimeCard data)
		{
			var newCards = MapToTimeCards(data);
			// New cards go before the existing ones and keep the payload's own day order.
			Cards.InsertRange(0, newCards);
		}

		public void AddTimeCards(TimeCard data)
		{
			var newCards = MapToTimeCards(data);
			Cards.AddRange(newCards);
		}

		public void UpdateTimeCards(TimeCard data)
		{
            foreach (var card in Cards)
			{
				// Matching uses exact DateTime equality, time included, and payload days without a
				// held card are ignored rather than added.
				var day = data.Days.FirstOrDefault(d=>d.CardDate == card.CardDate);
				if(day is not null)
				{
					// This is false when Entries is null or empty, so such a day leaves its card
					// unchanged, shifts and totals included.
					if(day.Entries?.Count > 0 )
					{
						card.CardDate = day.CardDate;
						card.CanAdd = day.CanAdd;
						card.Shifts = GetTimeCardEntries(day.Shifts, data.Shifts);
						card.Entries = GetTimeCardEntries(day.Entries, data.Entries);
						card.PlanTotal = day.PlanTotal;
						card.ActualTotal = day.ActualTotal;
						card.WeekPlanTotal = data.PlanTotal;
						card.WeekActualTotal = data.ActualTotal;
					}
				}
			}
		}

		private List<TimeCardViewModel> MapToTimeCards(TimeCard data)
		{
            var cards = new List<TimeCardViewModel>();
            foreach (var day in data.Days)
            {
                var card = new TimeCardViewModel();
                card.CardDate = day.CardDate;
                card.CanAdd = day.CanAdd;
                card.Shifts = GetTimeCardEntries(day.Shifts, data.Shifts);
                card.Entries = GetTimeCardEntries(day.Entries, data.Entries);
                card.PlanTotal = day.PlanTotal;
                card.ActualTotal = day.ActualTotal;
                // Week totals come from the whole payload, so every card built from one payload
                // carries the same week figures.
                card.WeekPlanTotal = data.PlanTotal;
                card.WeekActualTotal = data.ActualTotal;
                cards.Add(card);
            }
			return cards;
        }

        /// <summary>
        /// Each item's Key comes from the first of the totals whose entities contain an item with
        /// the same Id, or null if none match.
        /// </summary>
        private List<TimeCardEntries> GetTimeCardEntries(List<BaseValue> values, List<TimeCardTotal> totals)
        {
            // Example: the title "Day-Late*" gives DisplayTitle "Day - Late" and HasMatchingEntry
            // true. The Key search scans every total's entities for each value.
            return values.Select(e => new TimeCardEntries()
            {
                Id = e.Id,
                Date = e.Date,
                Count = e.Count,
                Value = e.Value,
                Title = e.Title,
                DisplayTitle = e.Title.Replace("*", "").Replace("-", " - "),
                Description = e.Description,
                HasMatchingEntry = e.Title.Contains('*'),
                Key = totals.FirstOrDefault(x => x.Entities.Any(y => y.Entity.Any(z => z.Id == e.Id)))?.Key
            }).ToList();
        }
    }
}

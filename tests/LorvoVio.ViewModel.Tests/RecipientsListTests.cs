using System.Collections.Generic;
using System.Linq;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.Recipient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	[Collection(AppCollection.Name)]
	public class RecipientsListTests
	{
		private class RecipientsScreen : IRecipientGroupable
		{
			public List<ListItemRecipientGroup> Recipients { get; set; }
		}

		/// <summary>
		/// Recipients are sorted by name and grouped under the upper-cased first letter, a nameless
		/// one under "#"; each row shows the name, the line the screen asks for and carries the
		/// recipient.
		/// </summary>
		[Fact]
		public void RecipientsAreGroupedByFirstLetterInNameOrder()
		{
			var recipients = new[] { ("zara", "P4"), ("Bob", "P2"), ("anne", "P3"), ("", "P5"), ("Adam", "P1") }
				.Select(r => Model.Recipient.FromResponse(new BeneficiarySummary { DisLbl = r.Item1, PayId = r.Item2 }))
				.ToList();
			var screen = new RecipientsScreen();

			new OperationGenerateRecipientsList(recipients, screen, recipient => ((Model.Recipient)recipient).Identifier).Execute();

			Assert.Equal(new[] { "#", "A", "B", "Z" }, screen.Recipients.Select(group => group.Label));
			var groupA = screen.Recipients[1];
			Assert.Equal(new[] { ("Adam", "P1"), ("anne", "P3") }, groupA.Select(row => (row.Title, row.Subtitle)));
			Assert.Same(recipients[4], groupA[0].Tag);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Presentation.Recipients;

namespace LorvoVio.ViewModel.Shared.Recipient
{
    /// <summary>
    /// Turns model recipients into the text and list items the recipient screens show.
    /// </summary>
    public static class UtilitiesRecipient
    {
        /// <summary>
        /// The recipient's name, followed by the payee reference when a bill recipient has one,
        /// e.g. "Home power - 0412345678". A null recipient gives null.
        /// </summary>
        public static string GenerateSingleLineSummary(Model.Recipient recipient)
        {
            if (recipient == null)
            {
                return null;
            }

            var parts = new List<string> { recipient.Name };
            var reference = (recipient as Model.RecipientDetailed)?.Payee?.ReferenceValues?.Value;
            if (!string.IsNullOrWhiteSpace(reference))
            {
                parts.Add(reference);
            }

            return string.Join(" - ", parts.Where(part => !string.IsNullOrWhiteSpace(part)));
        }

        /// <summary>
        /// One list group per key, in the order the groups are given, each headed by its letter.
        /// Recipients without a name are grouped under '\0', which gets the heading "#". The
        /// subtitle of each row comes from <paramref name="subtitle"/>.
        /// </summary>
        public static List<ListItemRecipientGroup> GenerateListForRecipientsView(Dictionary<char, List<Model.Recipient>> groups, Func<object, string> subtitle)
        {
            return groups
                .Select(group => new ListItemRecipientGroup(
                    group.Key == '\0' ? "#" : group.Key.ToString(),
                    group.Value.Select(recipient => new ListItemRecipient(recipient.Name, subtitle?.Invoke(recipient), recipient)).ToList()))
                .ToList();
        }
    }
}

/*
 * Describes a chat message document: a BasicDocument flagged with isMessage, tied to a
 * conversation by Guid, and holding an ordered list of content parts read and written through
 * IContentConverter.
 */
using System;
using System.Collections.Generic;
using Bravatec.Core.Extentions;
using Bravatec.Core.Interfaces.Api.Bravatec;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class Message : BasicDocument
    {
        private bool _isMessage = true;
        private Guid _conversationId = Guid.Empty;
        /// <summary>
        /// Starts as an empty list, so Parts is non-null unless a null is assigned.
        /// </summary>
        private List<IContent> _parts = new List<IContent>();

        [JsonProperty("isMessage")]
        public bool IsMessage { get { return _isMessage; } private set { _isMessage = value; OnPropertyChanged("IsMessage"); } }

        [JsonProperty("conversationId", NullValueHandling = NullValueHandling.Ignore)]
        public Guid ConversationId
        {
            get { return _conversationId; }
            set
            {
                // The field starts at Guid.Empty but the setter refuses that value, so Empty
                // remains only on a message whose conversation was never assigned.
                if (value == Guid.Empty)
                {
                    throw new NullReferenceException("Guid must not be null");
                }

                _conversationId = value;
                OnPropertyChanged("ConversationId");
            }
        }

        [JsonProperty("parts")]
        [JsonConverter(typeof(IContentConverter))]
        public virtual List<IContent> Parts
        {
            get { return _parts; }
            set
            {
                _parts = value;
                OnPropertyChanged("Parts");
            }
        }
    }
}

/*
 * Describes a conversation document: a BasicDocument flagged with isConversation that carries its
 * ConversationSettings, a title and a list of members, all of whom must be users. When no members
 * are stored and the settings ask for it, reading Members fills in the creator as the sole owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class Conversation : BasicDocument
    {
        private bool _isConversation = true;
        private ConversationSettings _settings = new ConversationSettings();

        [JsonProperty("isConversation")]
        public bool IsConversation { get { return _isConversation; } private set { _isConversation = value; OnPropertyChanged("IsConversation"); } }

        [JsonProperty("settings")]
        public ConversationSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                OnPropertyChanged("Settings");
            }
        }

        private List<Member> _members;
        // Replace, so a read builds its own list and goes through the setter instead of appending
        // to the owner list the getter may create.
        [JsonProperty("members", ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Member> Members
        {
            get
            {
                // A null or empty list is replaced only when AddCreatorAsOwnerMember is true (null
                // Settings counts as false) and the creator is a user. For example, a creator with
                // Id 42 and Dates.Created T gives one member with Id 42 and Added T, with IsOwner
                // true and, through the IsOwner setter, IsAdmin true. The list is cached, so later
                // reads return the same instance.
                if (_members == null || _members.Count==0)
                {
                    if (Settings?.AddCreatorAsOwnerMember ?? false)
                    {
                        if (Creator?.Type == TableType.User)
                        {
                            _members= new List<Member>()
                            {
                                new Member()
                                {
                                    Id = Creator.Id,
                                    Type = TableType.User,
                                    Dates = new MemberDates()
                                    {
                                        Added = this.Dates.Created
                                    },
                                    Settings = new MemberSettings()
                                    {
                                        IsOwner = true
                                    }
                                }
                            };
                        }
                    }
                }
                return _members;
            }
            set
            {
                if (value != null)
                {
                    // Any member whose type is not User rejects the whole list and keeps the
                    // previous one; a null list is accepted and clears the members.
                    if (value.Any(m => m.Type != TableType.User))
                    {
                        throw new InvalidModelFieldException(typeof(Conversation), "Members", "Users are the only allowed member type!");
                    }
                }

                _members = value; }
        }

        private string _title;

        [JsonProperty("title")]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
    }
}

/*
 * Checks the conversation and content models: a user creator becomes the owner member, members
 * must be users, and owner implies admin. Message parts round-trip through JSON by content type,
 * and the converters accept content classes and their collections. Content types are checked
 * against an allowed list, and two chat models raise PropertyChanged for EndTime. Most tests go
 * through Newtonsoft.Json so that the converters attached to the models run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Bravatec.Core.Enums;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Exceptions;
using Bravatec.Core.Extentions;
using Bravatec.Core.Interfaces.Api.Bravatec;
using Bravatec.Core.Models.Api.CoffeeChat;
using Bravatec.Core.Models.Content;
using Bravatec.Core.Models.CosmosDB;
using Bravatec.Core.Models.CosmosDB.Conversation;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Core
{
    public class ContentTests
    {
        // J11
        [Fact]
        public void CreatorBecomesAnOwnerWhoIsAlsoAdmin()
        {
            var created = new DateTime(2024, 5, 1, 9, 0, 0, DateTimeKind.Utc);
            // No Members list is given; the owner is built from the creator's id and type and the
            // conversation's creation date.
            var conversation = new Conversation { Creator = new Poster { Id = 5, Type = TableType.User }, Dates = new Dates { Created = created } };

            var owner = Assert.Single(conversation.Members);

            Assert.Equal((5L, TableType.User, created), (owner.Id, owner.Type, owner.Dates.Added.Value));
            Assert.True(owner.Settings.IsOwner);
            Assert.True(owner.Settings.IsAdmin);
        }

        [Fact]
        public void AStoredOwnerIsReadOnceWhenTheCreatorComesFirst()
        {
            // The creator is read before the members, and the stored owner with the same id and
            // type must not be added again, so only one entry remains.
            var conversation = JsonConvert.DeserializeObject<Conversation>("{\"creator\":{\"objectId\":5,\"objectType\":109},\"members\":[{\"objectId\":5,\"objectType\":109,\"settings\":{\"isOwner\":true}}]}");

            Assert.Equal(5, Assert.Single(conversation.Members).Id);
        }

        [Theory]
        [InlineData(true, TableType.Groups)]
        [InlineData(false, TableType.User)]
        public void NoOwnerIsAddedForANonUserCreatorOrWithTheSettingOff(bool addCreator, TableType creatorType)
        {
            var conversation = new Conversation { Creator = new Poster { Id = 5, Type = creatorType } };
            // A non-user creator, or the setting turned off, leaves Members null rather than an
            // empty list.
            conversation.Settings.AddCreatorAsOwnerMember = addCreator;

            Assert.Null(conversation.Members);
        }

        [Fact]
        public void NonUserMembersAreRejected()
        {
            var conversation = new Conversation { Members = new List<Member> { new Member { Id = 1, Type = TableType.User } } };

            // Setting Type to a non-user value throws at once on the member itself.
            Assert.Throws<InvalidModelFieldException>(() => new Member { Type = TableType.Groups });
            // a member whose Type was never set holds the default, which is not User
            var e = Assert.Throws<InvalidModelFieldException>(() => conversation.Members = new List<Member> { new Member { Id = 2 } });

            Assert.Equal("Cannot set 'Members' in 'Conversation' because Users are the only allowed member type!", e.Message);
            // The failed assignment leaves the earlier list in place.
            Assert.Equal(1, Assert.Single(conversation.Members).Id);
        }

        [Fact]
        public void ClearingOwnerKeepsAdmin()
        {
            var settings = new MemberSettings { IsOwner = true };
            // Setting IsOwner to true also set IsAdmin, and clearing IsOwner afterwards leaves
            // IsAdmin as it was.
            settings.IsOwner = false;

            Assert.True(settings.IsAdmin);
        }

        // J12
        [Fact]
        public void TextAndUriPartsRoundTrip()
        {
            var message = new Message { ConversationId = Guid.NewGuid(), Parts = new List<IContent> { new TextContent { Value = "hi" }, new UriContent { Value = "https://example.org/a" } } };

            var back = JsonConvert.DeserializeObject<Message>(JsonConvert.SerializeObject(message));

            Assert.Equal(message.ConversationId, back.ConversationId);
            // Part ids survive the round trip, so each part keeps its identity.
            Assert.Equal(message.Parts.Select(p => p.Id), back.Parts.Select(p => p.Id));
            // Order is kept: the text part stays first and the URI part second, each read back as
            // its own class.
            Assert.Equal("hi", Assert.IsType<TextContent>(back.Parts[0]).Normalize());
            Assert.Equal(new Uri("https://example.org/a"), Assert.IsType<UriContent>(back.Parts[1]).Normalize());
        }

        /// <summary>
        /// Wraps a raw parts JSON in a message with a fresh conversation id, so each test supplies
        /// only the parts array.
        /// </summary>
        private static Message Read(string parts)
            => JsonConvert.DeserializeObject<Message>($"{{\"conversationId\":\"{Guid.NewGuid()}\",\"parts\":{parts}}}");

        [Fact]
        public void PartsWithoutContentTypeAreSkippedAndNullStaysNull()
        {
            // The part with no contentType is dropped silently, leaving only "b"; contentType 1
            // reads back as TextContent.
            Assert.Equal("b", ((TextContent)Assert.Single(Read("[{\"value\":\"a\"},{\"contentType\":1,\"value\":\"b\"}]").Parts)).Normalize());
            // A null parts value stays null instead of becoming an empty list.
            Assert.Null(Read("null").Parts);
        }

        [Theory]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(-1)]
        public void PartsWithoutAContentClassThrow(int contentType)
        {
            // A contentType with no content class, even a negative one, throws with code Invalid
            // instead of being skipped.
            var e = Assert.Throws<InvalidTypeException>(() => Read($"[{{\"contentType\":{contentType},\"value\":\"x\"}}]"));

            Assert.Equal(ExceptionCode.Invalid, e.Code);
        }

        [Theory]
        [InlineData(typeof(TextContent), true)]
        [InlineData(typeof(List<IContent>), true)]
        [InlineData(typeof(UriContent[]), true)]
        [InlineData(typeof(Newtonsoft.Json.Linq.JToken), true)]
        [InlineData(typeof(string), false)]
        [InlineData(typeof(List<string>), false)]
        public void ConverterTakesContentTypesAndTheirCollections(Type type, bool expected)
            => Assert.Equal(expected, new IContentConverter().CanConvert(type));

        private class Holder
        {
            /// <summary>
            /// The converter reads the $type name in the JSON to pick the concrete class for the
            /// BaseContent property.
            /// </summary>
            [JsonConverter(typeof(AutoTypeConverter))]
            public BaseContent Content { get; set; }
        }

        [Fact]
        public void AutoTypeReadsTheNamedContentAndLeavesTheSerializerAsItWas()
        {
            var serializer = JsonSerializer.CreateDefault();
            const string json = "{\"Content\":{\"$type\":\"Bravatec.Core.Models.Content.TextContent, Bravatec.Core\",\"contentType\":1,\"value\":\"hi\"}}";

            var holder = serializer.Deserialize<Holder>(new JsonTextReader(new System.IO.StringReader(json)));

            Assert.Equal("hi", Assert.IsType<TextContent>(holder.Content).Normalize());
            // The converter must put the serializer's TypeNameHandling back after reading, so
            // later reads with the same serializer do not honour $type.
            Assert.Equal(TypeNameHandling.None, serializer.TypeNameHandling);
        }

        // J13
        [Fact]
        public void ContentNormalisesAndRejectsAWrongType()
        {
            // The number 5 is accepted as a value; Normalize turns it into the text "5".
            var text = new TextContent { Value = 5 };

            // A type outside the allowed list throws and leaves Type at Text.
            var e = Assert.Throws<InvalidTypeException>(() => text.Type = Bravatec.Core.Enums.CosmosDB.ContentType.Uri);

            Assert.Equal("5", text.Normalize());
            Assert.Equal(new Uri("https://example.org/"), new UriContent { Value = "https://example.org/" }.Normalize());
            Assert.Equal("Type 'Uri' is not valid for type 'TextContent' because it is not one of the allowed content types", e.Message);
            Assert.Equal(Bravatec.Core.Enums.CosmosDB.ContentType.Text, text.Type);
        }

        [Fact]
        public void ANullAllowedListAcceptsAnyTypeAndARelativeUriDoesNotNormalise()
        {
            // With AllowedContentTypes null, any type is accepted, so a TextContent can be marked
            // Uri.
            var text = new TextContent { AllowedContentTypes = null };
            text.Type = Bravatec.Core.Enums.CosmosDB.ContentType.Uri;

            Assert.Equal(Bravatec.Core.Enums.CosmosDB.ContentType.Uri, text.Type);
            // Normalize needs an absolute address, so a relative value throws UriFormatException.
            Assert.Throws<UriFormatException>(() => new UriContent { Value = "a/b" }.Normalize());
        }

        // S1
        [Theory]
        [InlineData(typeof(CoffeeChat))]
        [InlineData(typeof(CoffeeChatSummary))]
        public void EndTimeNotifies(Type type)
        {
            // Each model is created by reflection so one theory covers both.
            var model = (INotifyPropertyChanged)Activator.CreateInstance(type);
            var names = new List<string>();
            model.PropertyChanged += (_, e) => names.Add(e.PropertyName);

            type.GetProperty("EndTime").SetValue(model, new DateTime(2024, 1, 1));

            // Setting EndTime raises exactly one PropertyChanged, named EndTime.
            Assert.Equal(new[] { "EndTime" }, names);
        }
    }
}

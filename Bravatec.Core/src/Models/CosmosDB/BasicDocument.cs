/*
 * Supplies the shared shape of stored documents: a Guid id, creator and editor posters, a Dates
 * block and optional links, and each setter reports its change through OnPropertyChanged. A new
 * instance starts with a random id, an empty creator and an empty Dates. Editor and links start
 * null and are left out of the JSON while null.
 */
using System;
using System.Collections.Generic;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Interfaces.Api;
using Bravatec.Core.Interfaces.Api.Bravatec;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class BasicDocument : NotifyChangedProperty
    {
        private Guid _id = Guid.NewGuid();

        private Poster _creator = new Poster();
        private Poster _editor;

        private Dates _dates = new Dates();
        private List<Link> _links;
        
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public Guid Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonProperty("creator", NullValueHandling = NullValueHandling.Ignore)]
        public virtual Poster Creator
        {
            get { return _creator; }
            set
            {
                _creator = value;
                OnPropertyChanged("Creator");
            }
        }

        [JsonProperty("editor", NullValueHandling = NullValueHandling.Ignore)]
        public virtual Poster Editor
        {
            get { return _editor; }
            set
            {
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }

        [JsonProperty("dates", NullValueHandling = NullValueHandling.Ignore)]
        public Dates Dates
        {
            get { return _dates; }
            set
            {
                _dates = value;
                OnPropertyChanged("Dates");
            }
        }

        [JsonProperty("links", NullValueHandling = NullValueHandling.Ignore)]
        public List<Link> Links
        {
            get { return _links; }
            set
            {
                _links = value;
                OnPropertyChanged("Links");
            }
        }

        //CALCULATED ATTRIBUTES
        [JsonIgnore]
        public bool Deleted
        {
            // True once Dates.Deleted holds any timestamp, and false when Dates is null. Because
            // the value is only derived, JsonIgnore keeps it out of the document.
            get { return Dates?.Deleted != null; }
        }

        [JsonIgnore]
        public bool Editied
        {
            // Same rule for Modified: true when Dates.Modified is set, false when it or Dates is
            // null.
            get { return Dates?.Modified != null; }
        }
    }
}

/*
 * Records one web-service call: its method, parameters, target URLs and platform, plus nullable
 * outcome flags. Setting Pending or Success to true, or Exception to a non-null value, stamps the
 * matching date with the local time, while LogCreateDate is fixed when the object is constructed.
 * The record can be rendered as text with ToString or as JSON with ToJSONString.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Bravatec.Xamarin.Forms.Classes
{
    public class WebserviceLog
    {
        private bool? _pending;
        private bool? _success;
        private Exception _exception;

        public WebserviceLog()
        {
            // Uses local time, not UTC, as the three date stamps set by the setters below also do.
            LogCreateDate = DateTime.Now;
        }

        public String MethodName { get; set; }
        public List<Param> Params { get; set; }
        /// <summary>
        /// Serialized anew on each read, so it follows later changes to Params; it has no link to
        /// the separately settable ParamsJSON.
        /// </summary>
        public String ParamsAsJSON
        {
            get
            {
                return JsonConvert.SerializeObject(Params);
            }
        }
        public String Platform { get; set; }
        public String ParamsJSON { get; set; }
        public Byte[] ParamsBytes { get; set; }
        public String WebserviceUrl { get; set; }
        public String RequestUrl { get; set; }
        public Nullable<bool> Pending
        {
            get { return _pending; }
            set
            {
                // Only true stamps the start time; false or null leaves any earlier
                // RequestStartDate in place, and each new true overwrites it.
                if (value != null && value.Value)
                {
                    RequestStartDate = DateTime.Now;
                }
                _pending = value;
            }
        }
        public Nullable<bool> Success
        {
            get { return _success; }
            set
            {
                if (value != null && value.Value)
                {
                    SuccessDate = DateTime.Now;
                }
                _success = value;
            }
        }
        public Exception Exception {
            get { return _exception; }
            set
            {
                // Each non-null assignment restamps ExceptionDate; assigning null clears the
                // exception but keeps the old date.
                if (value != null)
                {
                    ExceptionDate = DateTime.Now;
                }
                _exception = value;
            }
        }
        public Nullable<System.DateTime> LogCreateDate { get; private set; }
        public Nullable<System.DateTime> RequestStartDate { get; private set; }
        public Nullable<System.DateTime> SuccessDate { get; private set; }
        public Nullable<System.DateTime> ExceptionDate { get; private set; }

        public override string ToString()
        {
            return string.Format("[WebserviceLog: MethodName={0}, Params={1}, Platform={2}, ParamsJSON={3}, ParamsBytes={4}, WebserviceUrl={5}, RequestUrl={6}, Pending={7}, Success={8}, Exception={9}, LogCreateDate={10}, RequestStartDate={11}, SuccessDate={12}, ExceptionDate={13}]", MethodName, Params, Platform, ParamsJSON, ParamsBytes, WebserviceUrl, RequestUrl, Pending, Success, Exception, LogCreateDate, RequestStartDate, SuccessDate, ExceptionDate);
        }
        public string ToJSONString()
        {
            return JsonConvert.SerializeObject(this);
        }

    }
}

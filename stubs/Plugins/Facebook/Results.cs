// Stand-in for the Facebook SDK for Unity's result interfaces (IResult, ILoginResult, IGraphResult).
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }

        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    internal class FacebookResult : ILoginResult, IGraphResult
    {
        public FacebookResult(IDictionary<string, object> result, string error)
        {
            Error = error;
            ResultDictionary = result;
            RawResult = result == null ? null : JsonMapper.ToJson(result);
        }

        public string Error { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string RawResult { get; private set; }

        public bool Cancelled { get; set; }

        public Texture2D Texture { get; set; }
    }
}

/*
 * Base class for the API's DTO validators on top of FluentValidation's AbstractValidator. It adds
 * helpers that build bracketed property names and the "has to be before" message used when a start
 * value must precede an end value. GetElementKeyName removes every "Dto" from the root's runtime
 * type name, then adds each path segment as ".[segment]"; the root must not be null.
 */
using FluentValidation;
using System;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils {
    public class WebAPIValidator<T> : AbstractValidator<T> {
        /// <summary>
        /// Example: print("Hours", 25) gives "[Hours]=25".
        /// </summary>
        protected string print<Tprop>(string propname, Tprop property) => $"[{propname}]={property}";
        /// <summary>
        /// Example: printofcollection("Items", "3") gives "Items[3]".
        /// </summary>
        protected string printofcollection(string collectionName, string index) => $"{collectionName}[{index}]";
        //[DASGroup].[TimePlaceLogin].[11].[StartTime]
        protected string GetElementKeyName<TRoot>(TRoot root, params string[] path) where TRoot : class
            => "[" + (root).GetType().Name.Replace("Dto", string.Empty) + "]" +
               string.Join(string.Empty, (path.Select(x => ".[" + x + "]")));

        /// <summary>
        /// Both values print as yyyy-MM-ddTHH:mm:ss, with no time-zone part.
        /// </summary>
        protected string FormatBeforeDateMessage(string startName, string endName, DateTime start, DateTime end) =>
            $"[{startName}] has to be before [{endName}]. " +
            $"Recived [{startName}]={start:yyyy-MM-ddTHH:mm:ss}, " +
            $"[{endName}]={end:yyyy-MM-ddTHH:mm:ss}";
        /// <summary>
        /// A null start or end prints as empty text after the equals sign.
        /// </summary>
        protected string FormatBeforeDateMessage(string startName, string endName, DateTime? start, DateTime? end) =>
            $"[{startName}] has to be before [{endName}]. " +
            $"Recived [{startName}]={start:yyyy-MM-ddTHH:mm:ss}, " +
            $"[{endName}]={end:yyyy-MM-ddTHH:mm:ss}";

        /// <summary>
        /// The hh format shows only the hours component, so a span of one day and two hours prints
        /// as 02:00.
        /// </summary>
        protected string FormatBeforeDateMessage(string startName, string endName, TimeSpan start, TimeSpan end) =>
            $"[{startName}] has to be before [{endName}]. " +
            $"Recived [{startName}]={start:hh\\:mm}, " +
            $"[{endName}]={end:hh\\:mm}";


    }


}

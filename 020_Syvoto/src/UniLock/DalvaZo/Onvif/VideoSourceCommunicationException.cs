using System;
using System.Diagnostics;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    /// <summary>
    /// Exceptions to be thrown from <see cref="VideoSource"/> class.
    /// </summary>
    public class VideoSourceCommunicationException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        public VideoSourceCommunicationException(VideoSourceCommunicationResult result, string message)
            : base(message)
        {
            Result = result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        /// <param name="args">Series of arguments to be used manually for formatting the message.</param>
        public VideoSourceCommunicationException(VideoSourceCommunicationResult result, string message, params
            object[] args) : this(result, string.Format(message, args)) { }

        /// <summary>
        /// Throws a new exception.
        /// </summary>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        [DebuggerHidden]
        public static void Throw(VideoSourceCommunicationResult result, string message)
        {
            throw new VideoSourceCommunicationException(result, message);
        }

        /// <summary>
        /// Throws a new exception.
        /// </summary>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        /// <param name="args">Series of arguments to be formatted into the message, if the args have ben supplied.</param>
        [DebuggerHidden]
        public static void Throw(VideoSourceCommunicationResult result, string message, params object[] args)
        {
            throw new VideoSourceCommunicationException(result, message, args);
        }

        /// <summary>
        /// Conditionally throws a new exception.
        /// </summary>
        /// <param name="condition">Predefined condition to evaluate.</param>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        [DebuggerHidden]
        public static void ThrowConditional(bool condition, VideoSourceCommunicationResult result, string message)
        {
            if (condition) Throw(result, message);
        }

        /// <summary>
        /// Conditionally throws a new exception.
        /// </summary>
        /// <param name="condition">Predefined condition to evaluate.</param>
        /// <param name="result">Result for this specific thrown exception.</param>
        /// <param name="message">Message related to the exception.</param>
        /// <param name="args">Series of arguments to be formatted into the message, if the args have ben supplied.</param>
        [DebuggerHidden]
        public static void ThrowConditional(bool condition, VideoSourceCommunicationResult result, string message, params object[] args)
        {
            if (condition) Throw(result, message, args);
        }

        /// <summary>
        /// Result to be returned for this specific thrown exception.
        /// </summary>
        public VideoSourceCommunicationResult Result { get; private set; }
    }
}

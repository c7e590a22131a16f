/*
 * Generic response wrapper holding an int error code, user and developer messages, a typed payload
 * and a mock flag.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
    public struct ResponseDTO<T>
    {
        public int ApplicationErrorCode { get; set; }
        public string UserErrorMessage { get; set; }
        public string DeveloperErrorMessage { get; set; }
        /// <summary>
        /// Being a struct, an unset wrapper has default(T) here.
        /// </summary>
        public T Payload { get; set; }
        public bool IsMock { get; set; }
    }
}

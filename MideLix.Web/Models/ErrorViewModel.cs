/*
 * Error page model; ShowRequestId is true only when RequestId is neither null nor empty.
 */
using System;

namespace MideLix.Web.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !String.IsNullOrEmpty(RequestId);
        public string Error { get; set; }
    }
}

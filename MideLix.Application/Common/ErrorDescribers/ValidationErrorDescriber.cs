/*
 * Builders of Spanish validation messages, called with a field name and, where needed, a limit.
 */
using System;

namespace MideLix.Application.Common.ErrorDescribers
{
    /// <summary>
    /// The validators' messages, in Spanish like the field names they are given.
    /// </summary>
    public static class ValidationErrorDescriber
    {
        public static readonly Func<string, string> IsRequired = field => $"El campo {field} es requerido.";
        public static readonly Func<string, int, string> MinLength = (field, length) => $"El campo {field} debe tener al menos {length} caracteres.";
        public static readonly Func<string, int, string> MaxLength = (field, length) => $"El campo {field} debe tener como máximo {length} caracteres.";
        /// <summary>
        /// The number is formatted with the current culture, so 2.5 prints as 2,5 under a Spanish
        /// culture.
        /// </summary>
        public static readonly Func<string, decimal, string> GreaterThanNumber = (field, number) => $"El campo {field} debe ser mayor que {number}.";
        /// <summary>
        /// Reads "must not be greater than", so it fits an inclusive upper limit: with 100, a value
        /// of 100 passes.
        /// </summary>
        public static readonly Func<string, decimal, string> LessThanNumber = (field, number) => $"El campo {field} no debe ser mayor que {number}.";
        /// <summary>
        /// The date prints as day/month/year, and the text always names the start date as the
        /// bound, whatever field is passed.
        /// </summary>
        public static readonly Func<string, DateTime, string> GreaterThanDate = (field, date) => $"La fecha {field} ({date:dd/MM/yyyy}) debe ser posterior a la fecha de inicio.";
        public static readonly Func<string, DateTime, string> LessThanDate = (field, date) => $"La fecha {field} debe ser anterior a la fecha {date:dd/MM/yyyy}.";
        public static readonly Func<string, string> ValidEmail = field => $"El campo {field} no es un correo electrónico válido.";
    }
}

/*
 * Holds the parts of a payer's name, prefix through suffix, next to full and alternate full forms;
 * nothing here keeps them consistent.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class NameDto
    {
        public string AlternateFullName;
        public string FullName;
        public string GivenName;
        public string MiddleName;
        public string Prefix;
        public string Suffix;
        public string Surname;
    }
}

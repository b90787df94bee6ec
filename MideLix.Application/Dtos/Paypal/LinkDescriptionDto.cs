/*
 * Describes one link returned with an order: its Href, HTTP Method and Rel, plus optional
 * encoding, media type and title.
 */
namespace MideLix.Application.Dtos.Paypal
{
    public class LinkDescriptionDto
    {
        public string EncType;
        public string Href;
        public string MediaType;
        public string Method;
        public string Rel;
        public string Title;
    }
}

/*
 * Sends HTML mail through the SendGrid client, either with a ready body or with a SendGrid
 * template filled from token substitutions and optional base64-encoded attachments. It also builds
 * an HTML error report from an exception and the current HTTP request. Each send method builds a
 * sender and one recipient entry per address, then submits one message. Only HTTP 202 Accepted
 * counts as success; a rejected response or a thrown exception is logged and becomes a false
 * result instead of propagating. Three fixed Spanish subject/body pairs with %%...%% placeholders
 * are exposed for callers to fill in.
 */
using MideLix.Core.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Logging;
using SendGrid;
using SendGrid.Helpers.Mail;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Helpers;

public class EmailHelper : IEmailHelper
{
    private readonly ISendGridClient _sendGridClient;
    private readonly ILogger<EmailHelper> logger;
    private readonly IHttpContextAccessor context;
    private readonly IFunctions functions;

    /// <summary>
    /// Subject and HTML body for a password notice. %%Nombre%%, %%Apellido%% and %%password%% stay
    /// as literal markers for the caller to replace, since no method here substitutes them.
    /// </summary>
    private readonly (string subject, string body) _passwordEmail = new(
        "Tu contraseña ha sido actualizada",
        "<body><h1>Tu contraseña ha sido actualizada</h1><br /><h3>Hola, %%Nombre%% %%Apellido%%.</h3><p>Tu contraseña de Garrero ha sido actualizada por el Administrador del Sistema a <strong>%%password%% </strong>. Te recomendamos que una vez que inicies la sesión, te dirijas a Tu Perfil y la cambies</p><p>Cualquier duda favor de contactar a tu administrador de Garrero al teléfono 555-010-0199 o envíanos un correo a contacto@garrero.example.</p><br /><p>Favor de no responder este correo.</p></body>");

    private readonly (string subject, string body) _expiredNotice = new(
        "Fecha Límite de Pago próxima a vencer",
        "<body><h1>Fecha Límite de Pago próxima a vencer</h1><br /><h3>Hola, %%Nombre%% %%Apellido%%.</h3><p>Te recordamos que la fecha compromiso de pago está próxima a vencer, te invitamos a realizar el pago correspondiente para evitar la suspensión de tu servicio.</p><p>En caso de que lo hayas realizado, favor de contactar a tu administrador de Garrero al teléfono 555-010-0199 o envíanos un correo a contacto@garrero.example.</p><br /><p>Favor de no responder este correo.</p></body>");

    /// <summary>
    /// Unlike the other two pairs, the subject itself carries placeholders, including %%Company%%,
    /// so callers must replace tokens in both parts of the tuple.
    /// </summary>
    private readonly (string subject, string body) _suspendedNotice = new(
        "Servicio Suspendido %%Nombre%% %%Apellido%%, %%Company%%",
        "<body><h1>Servicio Suspendido %%Nombre%% %%Apellido%%, %%Company%%</h1><br /><h3>Hola, %%Nombre%% %%Apellido%%.</h3><p>Tu cuenta de Garrero ha sido suspendida, favor de contactar a tu administrador de Garrero al teléfono 555-010-0199 o envíanos un correo a contacto@garrero.example</p><br /><p>Favor de no responder este correo.</p></body>");


    /// <summary>
    /// The getters return value tuples of immutable strings, so a caller gets a copy and cannot
    /// change the stored template text.
    /// </summary>
    public (string subject, string body) ExpiredNotice
    {
        get { return _expiredNotice; }
    }

    public (string subject, string body) SuspendedNotice
    {
        get { return _suspendedNotice; }
    }
    public (string subject, string body) PasswordEmail
    {
        get { return _passwordEmail; }
    }

    /// <summary>
    /// The functions dependency is used only by the attachment overload, and context only by
    /// CreateBodyMessageFromException.
    /// </summary>
    public EmailHelper(ISendGridClient client, ILogger<EmailHelper> logger, IHttpContextAccessor context,
        IFunctions functions)
    {
        _sendGridClient = client;
        this.logger = logger;
        this.context = context;
        this.functions = functions;
    }
    /// <summary>
    /// Sends one message with the given HTML body to every address in toList, with empty plain-text
    /// content. Any status other than 202 has its response body logged and yields false. Any
    /// exception is caught, logged with the joined recipient list and also yields false.
    /// </summary>
    public async Task<bool> SendMail(string subject, string from, string displayName, string[] toList, string body)
    {
        bool result = false;


        try
        {
            var emailFrom = new EmailAddress();
            emailFrom.Name = displayName;
            emailFrom.Email = from;

            var toListEmailAddresses = new List<EmailAddress>();
            // Each recipient gets an EmailAddress with only Email set, so no display name is sent
            // for recipients.
            toList.ToList().ForEach(m => { toListEmailAddresses.Add(new EmailAddress() { Email = m }); });

            var msg = MailHelper.CreateSingleEmailToMultipleRecipients(emailFrom, toListEmailAddresses, subject, string.Empty, body);

            var response = await _sendGridClient.SendEmailAsync(msg);
            // Only 202 Accepted is treated as success, so even another 2xx status is reported as a
            // failure.
            if (response.StatusCode != HttpStatusCode.Accepted)
            {
                var responseBody = await response.Body.ReadAsStringAsync();
                // The API's response text is wrapped in a new Exception only so the logger records
                // it; that exception is never thrown.
                logger.LogError(new Exception(responseBody), $"error Sending Email to {string.Join(",", toList)}");
                return result;
            }
            result = true;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, $"error Sending Email to {string.Join(",", toList)}");
        }

        return result;
    }



    /// <summary>
    /// Template variant: sends a minimal placeholder HTML body, sets TemplateId and passes tokens
    /// as substitutions, so the template supplies the content. Success and failure rules match the
    /// body overload.
    /// </summary>
    public async Task<bool> SendMail(string subject, string from, string displayName, string[] toList, Dictionary<string, string> tokens, string templateId)
    {
        var result = false;

        try
        {
            var emailFrom = new EmailAddress();
            emailFrom.Name = displayName;
            emailFrom.Email = from;


            var toListEmailAddresses = new List<EmailAddress>();
            toList.ToList().ForEach(m => { toListEmailAddresses.Add(new EmailAddress() { Email = m }); });

            // The empty HTML document is a placeholder; the visible content comes from the
            // template selected by TemplateId.
            var msg = MailHelper.CreateSingleEmailToMultipleRecipients(emailFrom, toListEmailAddresses, subject, string.Empty, "<html><body></body></html>");
            msg.TemplateId = templateId;

            // Create every possible substitution of the template:
            var substitution = msg.Personalizations == null ? new Personalization() : msg.Personalizations[0];
            // Assigning a new dictionary discards any substitutions already on that
            // personalization. Each token is then copied as one key/value substitution. A null
            // tokens dictionary throws here, and the catch turns that into false.
            substitution.Substitutions = new Dictionary<string, string>();
            foreach (var token in tokens)
            {
                substitution.Substitutions.Add(token.Key, token.Value);
            }


            // The new personalization is attached only when the message had none; otherwise the
            // first existing one was edited in place.
            if (msg.Personalizations == null)
                msg.Personalizations = new List<Personalization> { substitution };

            var response = await _sendGridClient.SendEmailAsync(msg);
            if (response.StatusCode != HttpStatusCode.Accepted)
            {
                var responseBody = await response.Body.ReadAsStringAsync();
                logger.LogError(new Exception(responseBody), $"error Sending Email to {string.Join(",", toList)} code:{response.StatusCode}");
                return result;
            }
            result = true;

        }
        catch (Exception ex)
        {
            logger.LogError(ex, "error Sending Email to " + string.Join(",", toList));
        }

        return result;
    }

    /// <summary>
    /// Builds an HTML fragment describing the exception and the request being handled, with each
    /// value wrapped in &lt;pre&gt;. It needs an active request, because HttpContext is read
    /// directly.
    /// </summary>
    public string CreateBodyMessageFromException(Exception ex)
    {


        string userEmail = string.Empty;
        string userId = string.Empty;
        var user = context.HttpContext.User;
        // User id and email stay empty for anonymous requests. A missing claim gives null through
        // ?.Value, which concatenates as empty text.
        if (user != null && context.HttpContext.User.Identity.IsAuthenticated)
        {
            userId = context.HttpContext.User.FindFirst(ClaimTypes.NameIdentifier)?.Value;
            userEmail = context.HttpContext.User.FindFirst(ClaimTypes.Email)?.Value;
        }

        var site = context.HttpContext.Request.Scheme + "://" + context.HttpContext.Request.Host.Value + "/";

        // Optional sections appear only when present: the message when non-empty, Referer and
        // User-Agent when those headers exist, and IP when the remote address is known.
        var body = (!string.IsNullOrEmpty(ex.Message) ? ("<pre>" + ex.Message + "</pre>") : string.Empty) +
                   "Site: <pre>" + site + "</pre>" + "Page: <pre>" + context.HttpContext.Request.GetDisplayUrl() + "</pre>" +
                   (context.HttpContext.Request.Headers.ContainsKey("Referer") ? $"Previous Page: <pre>{context.HttpContext.Request.Headers["Referer"]}</pre>" : string.Empty) +
                    "Source: <pre>" + ex.Source + "</pre>" +
                    $"QueryString: <pre>{context.HttpContext.Request.QueryString}</pre>" +
                    "Stack Trace: <pre>" + ex.StackTrace + "</pre>" +
                    $"UserId: <pre>{userId} {userEmail}</pre>" +
                    (context.HttpContext.Request.Headers.ContainsKey("User-Agent") ? "Browser: <pre>" + context.HttpContext.Request.Headers["User-Agent"].ToString() + "</pre>" : string.Empty) +
                    (context.HttpContext.Connection.RemoteIpAddress != null ? "IP : <pre>" + context.HttpContext.Connection.RemoteIpAddress + "</pre>" : string.Empty);

        return body;

    }

    /// <summary>
    /// Same as the body-only SendMail, except the failure log also includes the HTTP status code.
    /// </summary>
    public async Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList, string body)
    {
        bool result = false;


        try
        {
            var emailFrom = new EmailAddress();
            emailFrom.Name = displayName;
            emailFrom.Email = from;

            var toListEmailAddresses = new List<EmailAddress>();
            toList.ToList().ForEach(m => { toListEmailAddresses.Add(new EmailAddress() { Email = m }); });

            var msg = MailHelper.CreateSingleEmailToMultipleRecipients(emailFrom, toListEmailAddresses, subject, string.Empty, body);

            var response = await _sendGridClient.SendEmailAsync(msg);
            if (response.StatusCode != HttpStatusCode.Accepted)
            {
                var responseBody = await response.Body.ReadAsStringAsync();
                logger.LogError(new Exception(responseBody), $"error Sending Email to {string.Join(",", toList)} code:{response.StatusCode}");
                return result;
            }
            result = true;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "error Sending Email to " + string.Join(",", toList));
        }

        return result;
    }

    /// <summary>
    /// Template variant that returns straight from each branch instead of using a result flag. Its
    /// behaviour otherwise matches the template SendMail.
    /// </summary>
    public async Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList, Dictionary<string, string> tokens, string templateId)
    {
        try
        {
            var emailFrom = new EmailAddress();
            emailFrom.Name = displayName;
            emailFrom.Email = from;

            var toListEmailAddresses = new List<EmailAddress>();
            toList.ToList().ForEach(m => { toListEmailAddresses.Add(new EmailAddress() { Email = m }); });

            var msg = MailHelper.CreateSingleEmailToMultipleRecipients(emailFrom, toListEmailAddresses, subject, string.Empty, "<html><body></body></html>");
            msg.TemplateId = templateId;

            // Create every possible substitution of the template:
            var substitution = msg.Personalizations == null ? new Personalization() : msg.Personalizations[0];
            substitution.Substitutions = new Dictionary<string, string>();
            foreach (var token in tokens)
            {
                substitution.Substitutions.Add(token.Key, token.Value);
            }


            if (msg.Personalizations == null)
                msg.Personalizations = new List<Personalization> { substitution };

            var response = await _sendGridClient.SendEmailAsync(msg);
            if (response.StatusCode != HttpStatusCode.Accepted)
            {
                var responseBody = await response.Body.ReadAsStringAsync();
                logger.LogError(new Exception(responseBody), $"error Sending Email to {string.Join(",", toList)} code:{response.StatusCode}");
                return false;
            }
            return true;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "error Sending Email to " + string.Join(",", toList));
            return false;
        }
    }

    /// <summary>
    /// Template variant that also attaches files. Each dictionary key becomes the attachment file
    /// name. Its stream is turned into bytes by functions.ConvertImage and then base64-encoded for
    /// the attachment content.
    /// </summary>
    public async Task<bool> SendMailAsync(string subject, string from, string displayName, string[] toList,
        Dictionary<string, string> tokens, string templateId, Dictionary<string, Stream> attachments)
    {
        var result = false;

        try
        {
            var emailFrom = new EmailAddress();
            emailFrom.Name = displayName;
            emailFrom.Email = from;


            var toListEmailAddresses = new List<EmailAddress>();
            toList.ToList().ForEach(m => { toListEmailAddresses.Add(new EmailAddress() { Email = m }); });

            var msg = MailHelper.CreateSingleEmailToMultipleRecipients(emailFrom, toListEmailAddresses, subject, string.Empty, "<html><body></body></html>");
            // Attachments are skipped when the dictionary is null or empty, which leaves
            // msg.Attachments untouched.
            if (attachments != null && attachments.Count != 0)
            {
                msg.Attachments = new List<Attachment>();
                foreach (KeyValuePair<string, Stream> entry in attachments)
                {
                    var b64 = Convert.ToBase64String(functions.ConvertImage(entry.Value));

                    msg.AddAttachment(entry.Key, b64);
                }
            }

            msg.TemplateId = templateId;

            // Create every possible substitution of the template:
            var substitution = msg.Personalizations == null ? new Personalization() : msg.Personalizations[0];
            substitution.Substitutions = new Dictionary<string, string>();
            foreach (var token in tokens)
            {
                substitution.Substitutions.Add(token.Key, token.Value);
            }


            if (msg.Personalizations == null)
                msg.Personalizations = new List<Personalization> { substitution };

            var response = await _sendGridClient.SendEmailAsync(msg);
            if (response.StatusCode != HttpStatusCode.Accepted)
            {
                var responseBody = await response.Body.ReadAsStringAsync();
                logger.LogError(new Exception(responseBody), $"error Sending Email to {string.Join(",", toList)} code:{response.StatusCode}");
                return result;
            }

            result = true;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "error Sending Email to " + string.Join(",", toList));
        }

        return result;
    }


}

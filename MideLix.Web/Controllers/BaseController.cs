/*
 * Keeps user preferences in a JSON cookie named "Preferences" that lasts ten days from each write.
 * CreateCookie and UpdateCookie rebuild the stored object one property at a time. Each starts from
 * an object holding only id, carries over every other property of int, decimal, string or bool
 * type, and then sets the requested field last under the type LookForProperty reports for it.
 * GetCookieData supplies the raw cookie text that both writers start from. Nothing is written when
 * LookForProperty does not find the field.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Reflection;
using System.Text.Json;

namespace MideLix.Web.Controllers
{
    public partial class BaseController : Controller
    {
        /// <summary>
        /// Cookie key shared by reads and writes; changing it orphans cookies that browsers already
        /// hold.
        /// </summary>
        protected string CookieName = "Preferences";
        protected IHttpContextAccessor _httpContext = new HttpContextAccessor();

        /// <summary>
        /// Writes one field into the preferences cookie and creates the cookie when it is absent.
        /// With no cookie, the field is looked up against a bare object with only id, so that is
        /// the shape a first write starts from.
        /// </summary>
        public void CreateCookie(string field, string value)
        {
            var option = new CookieOptions();
            // Expiry uses local time and is renewed on every write, so a cookie lasts ten days
            // after its last change.
            option.Expires = DateTime.Now.AddDays(10);
            dynamic cookieData = GetCookieData();
            bool found;
            Type fieldType;
            if (cookieData == null)
            {
                found = LookForProperty(new { id = 0 }, field, out fieldType);
            }
            else
            {
                found = LookForProperty(cookieData, field, out fieldType);
            }
            if (found)
            {
                var oldDataSetting = new { id = 0 };
                if (cookieData != null)
                {
                    // Each kept property is passed to Cp with its name and value, and the result
                    // replaces oldDataSetting. The field being written is skipped here so the
                    // later step sets it only once.
                    PropertyInfo[] properties = cookieData.GetType().GetProperties();
                    foreach (var property in properties)
                    {
                        if (property.Name != field)
                        {
                            // A null int or decimal is carried over as 0. The value goes through
                            // ToString and Parse, so decimals are read with the current culture.
                            if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
                            {
                                oldDataSetting = Cp(oldDataSetting, property.Name, int.Parse(property.GetValue(cookieData, null) is null ? "0" : property.GetValue(cookieData, null).ToString()));
                            }
                            else if (property.PropertyType == typeof(decimal) || property.PropertyType == typeof(decimal?))
                            {
                                oldDataSetting = Cp(oldDataSetting, property.Name, decimal.Parse(property.GetValue(cookieData, null) is null ? "0" : property.GetValue(cookieData, null).ToString()));
                            }
                            else if (property.PropertyType == typeof(string))
                            {
                                oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(cookieData, null));
                            }
                            else if (property.PropertyType == typeof(bool?))
                            {
                                oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(cookieData, null));
                            }
                            else if (property.PropertyType == typeof(bool))
                            {
                                oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(cookieData, null));
                            }
                        }
                    }
                }
                // The new value is converted by the field's reported type: int and decimal parse
                // it, with null becoming 0 and non-numeric text throwing, and strings go in as
                // given. A nullable int or decimal type matches none of these branches, so such a
                // field is not written.
                if (fieldType == typeof(int))
                {
                    oldDataSetting = Cp(oldDataSetting, field, int.Parse(value is null ? "0" : value));
                }
                else if (fieldType == typeof(decimal))
                {
                    oldDataSetting = Cp(oldDataSetting, field, decimal.Parse(value is null ? "0" : value));
                }
                else if (fieldType == typeof(string))
                {
                    oldDataSetting = Cp(oldDataSetting, field, value);
                }
                else if (fieldType == typeof(bool) || fieldType == typeof(bool?))
                {
                    // Only the exact lowercase texts "true" and "false" are taken. "True" or "1"
                    // match neither, so the field is left out of the rewritten cookie.
                    if (value == "true")
                    {
                        oldDataSetting = Cp(oldDataSetting, field, true);
                    }
                    else if (value == "false")
                    {
                        oldDataSetting = Cp(oldDataSetting, field, false);
                    }
                }
                // The whole cookie is replaced, not merged, so anything not copied above is gone
                // after this write.
                Response.Cookies.Append(CookieName, JsonSerializer.Serialize(DynamicToExpandoObject(oldDataSetting)), option);
            }
        }
        /// <summary>
        /// Does the same rebuild as CreateCookie but starts from the stored cookie text parsed as
        /// JSON, so it expects the cookie to exist. With no cookie, null reaches the deserializer,
        /// which throws ArgumentNullException.
        /// </summary>
        public void UpdateCookie(string field, string value)
        {
            var data = GetCookieData();
            dynamic dyParsed = JsonSerializer.Deserialize<dynamic>(data);
            bool found = LookForProperty(dyParsed, field, out Type fieldType);
            // Nothing is written unless the field is found and parsing gave a value.
            if (found && dyParsed is not null)
            {
                var oldDataSetting = new { id = 0 };
                PropertyInfo[] properties = dyParsed.GetType().GetProperties();
                foreach (var property in properties)
                {
                    if (property.Name != field)
                    {
                        if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
                        {
                            oldDataSetting = Cp(oldDataSetting, property.Name, int.Parse(property.GetValue(dyParsed, null) is null ? "0" : property.GetValue(dyParsed, null).ToString()));
                        }
                        else if (property.PropertyType == typeof(decimal) || property.PropertyType == typeof(decimal?))
                        {
                            oldDataSetting = Cp(oldDataSetting, property.Name, decimal.Parse(property.GetValue(dyParsed, null) is null ? "0" : property.GetValue(dyParsed, null).ToString()));
                        }
                        else if (property.PropertyType == typeof(string))
                        {
                            oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(dyParsed, null));
                        }
                        else if (property.PropertyType == typeof(bool?))
                        {
                            oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(dyParsed, null));
                        }
                        else if (property.PropertyType == typeof(bool))
                        {
                            oldDataSetting = Cp(oldDataSetting, property.Name, property.GetValue(dyParsed, null));
                        }
                    }
                }
                if (fieldType == typeof(int))
                {
                    oldDataSetting = Cp(oldDataSetting, field, int.Parse(value is null ? "0" : value));
                }
                else if (fieldType == typeof(decimal))
                {
                    oldDataSetting = Cp(oldDataSetting, field, decimal.Parse(value is null ? "0" : value));
                }
                else if (fieldType == typeof(string))
                {
                    oldDataSetting = Cp(oldDataSetting, field, value);
                }
                else if (fieldType == typeof(bool) || fieldType == typeof(bool?))
                {
                    if (value == "true")
                    {
                        oldDataSetting = Cp(oldDataSetting, field, true);
                    }
                    else if (value == "false")
                    {
                        oldDataSetting = Cp(oldDataSetting, field, false);
                    }
                }
                var option = new CookieOptions();
                option.Expires = DateTime.Now.AddDays(10);
                Response.Cookies.Append(CookieName, JsonSerializer.Serialize(DynamicToExpandoObject(oldDataSetting)), option);
            }
        }

        /// <summary>
        /// Returns the raw cookie text, or null when the request carries no such cookie.
        /// </summary>
        public string GetCookieData()
        {
            return Request.Cookies[CookieName];
        }
        /// <summary>
        /// Adds nothing to the base behavior.
        /// </summary>
        public override void OnActionExecuted(ActionExecutedContext context)
        {
            base.OnActionExecuted(context);
        }
    }
}

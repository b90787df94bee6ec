/*
 * Builds PayPal Checkout orders for a plan, optionally discounted by a code, and creates, captures
 * and retrieves them through the client PaypalHelper returns. ClientID, ClientSecret and SiteUrl
 * must be set before any call, since each request builds its client from the first two and the
 * return and cancel addresses come from SiteUrl. CreateOrder sends the body from BuildRequestBody,
 * and the order id PayPal returns is later passed to CaptureOrder or GetOrder. The debug flag is
 * handed to the client factory and also turns on detailed logging of the response. Create and
 * capture log failures and rethrow them.
 */
using MideLix.Core.Entities;
using MideLix.Core.Repositories;
using MideLix.Infrastructure.Helpers;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PayPalCheckoutSdk.Orders;
using PayPalHttp;
using HttpResponse = PayPalHttp.HttpResponse;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MideLix.Infrastructure.Repositories
{
    public class PaypalRepository : IPaypalRepository
    {
        private readonly ILogger<PaypalRepository> logger;
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }
        public string SiteUrl { get; internal set; }

        public PaypalRepository(ILogger<PaypalRepository> logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// All amounts are in MXN. Without a code, the total, the item total and the unit price all
        /// equal plan.Price.
        /// </summary>
        public OrderRequest BuildRequestBody(Plan plan, Codes code)
        {
            var defaultCurrency = "MXN";
            var priceBreakDown = new AmountWithBreakdown
            {
                CurrencyCode = defaultCurrency,
                Value = plan.Price.ToString(),
                AmountBreakdown = new AmountBreakdown
                {
                    ItemTotal = new Money
                    {
                        CurrencyCode = defaultCurrency,
                        Value = plan.Price.ToString()
                    }
                }
            };

            // codeid=0 marks an order without a code; a discounted order carries the code's Id
            // instead.
            string returnUrl = $"{SiteUrl}/Payment/Success?planId={plan.Id}&codeid=0";

            Money unitPrice = new Money
            {
                CurrencyCode = defaultCurrency,
                Value = plan.Price.ToString()
            };

            if (code != null)
            {
                // Discount is a percentage. For a price of 500 and a Discount of 15, the discount
                // is 75 and the total is 425.
                var price = plan.Price - (plan.Price * (code.Discount / 100f));

                // The total and the discount are rounded separately to whole units; Math.Round
                // uses round-half-to-even by default.
                priceBreakDown.Value = Math.Round(price).ToString();
                priceBreakDown.AmountBreakdown.Discount = new Money
                {
                    CurrencyCode = defaultCurrency,
                    Value = Math.Round((plan.Price * (code.Discount / 100f))).ToString()
                };
                // The item total stays at the full price, so the discount appears only as its own
                // breakdown line.
                priceBreakDown.AmountBreakdown.ItemTotal.Value = plan.Price.ToString();

                unitPrice.Value = plan.Price.ToString();
                returnUrl = $"{SiteUrl}/Payment/Success?planId={plan.Id}&codeid={code.Id}";
            }

            var order = new OrderRequest
            {
                CheckoutPaymentIntent = "CAPTURE",
                PurchaseUnits = new List<PurchaseUnitRequest>()
                {
                    new PurchaseUnitRequest()
                    {
                        // These reference, custom and SKU values are fixed strings, the same on
                        // every order.
                        ReferenceId = "PUHF",
                        Description = "Pago de certificado",
                        SoftDescriptor = "Certificado",
                        CustomId = "CUSTOM-1234",
                        AmountWithBreakdown = priceBreakDown,
                        Items = new List<Item>()
                        {
                            new Item
                            {
                                // The unit amount is always the undiscounted price, with quantity
                                // 1 and zero tax.
                                UnitAmount = unitPrice,
                                Name = plan.Description,
                                Description = $"Certificados disponibles: {plan.AvailableCertificates}",
                                Category = "PHYSICAL_GOODS",
                                Sku = "SKU01523",
                                Quantity = "1",
                                Tax = new Money
                                {
                                    CurrencyCode = defaultCurrency,
                                    Value = "0.0"
                                }
                            }
                        }
                    }
                },
                ApplicationContext = new ApplicationContext
                {
                    BrandName = "Example Appraisals",
                    LandingPage = "BILLING",
                    UserAction = "CONTINUE",
                    ReturnUrl = returnUrl,
                    CancelUrl = SiteUrl + "/Payment/Cancel"
                }
            };

            // Writes the whole serialized order at information level on every call, not only in
            // debug mode.
            logger.LogInformation("ORDER: " + JsonConvert.SerializeObject(order));
            return order;
        }

        public async Task<HttpResponse> CreateOrder(Plan plan, Codes code, bool debug)
        {
            var request = new OrdersCreateRequest();
            // The return=representation preference asks PayPal to put the full order in the
            // response body, which the debug branch reads through Result<Order>.
            request.Headers.Add("prefer", "return=representation");
            request.RequestBody(BuildRequestBody(plan, code));

            try
            {
                // A new client is obtained from the helper for every request, using the current
                // credentials and the debug flag.
                var response = await PaypalHelper.client(ClientID, ClientSecret, debug).Execute(request);

                if (debug)
                {
                    var result = response.Result<Order>();
                    logger.LogInformation("Status: {0}", result.Status);
                    logger.LogInformation("Order Id: {0}", result.Id);
                    logger.LogInformation("Intent: {0}", result.CheckoutPaymentIntent);
                    logger.LogInformation("Links:");

                    foreach (LinkDescription link in result.Links)
                    {
                        logger.LogInformation("\t{0}: {1}\tCall Type: {2}", link.Rel, link.Href, link.Method);
                    }
                    // Only the first purchase unit is reported, which is the only one
                    // BuildRequestBody creates.
                    var resultBreakdown = result.PurchaseUnits[0].AmountWithBreakdown;
                    logger.LogInformation("Total Amount: {0} {1}", resultBreakdown.CurrencyCode, resultBreakdown.Value);
                    logger.LogInformation("Response JSON: \n {0}", PaypalHelper.ObjectToJSONString(result));
                }
                return response;
            }
            catch (HttpException ex)
            {
                // Only HttpException is caught here; other exceptions pass up without being
                // logged. The bare throw keeps the original stack trace.
                logger.LogError(ex, "Paypal Create Order Error");
                throw;
            }
        }

        /// <summary>
        /// Captures a previously created order by its id; the same debug flag controls the client
        /// and the extra logging.
        /// </summary>
        public async Task<HttpResponse> CaptureOrder(string orderId, bool debug = false)
        {
            var request = new OrdersCaptureRequest(orderId);
            // Sets the same return=representation preference as CreateOrder, through the SDK's
            // Prefer helper.
            request.Prefer("return=representation");
            request.RequestBody(new OrderActionRequest());
            try
            {
                //Call PayPal to capture an order
                var response = await PaypalHelper.client(ClientID, ClientSecret, debug).Execute(request);

                if (debug)
                {
                    //Get status and ID of the order that was captured using the Result class
                    var result = response.Result<Order>();
                    logger.LogInformation("Status: {0}", result.Status);
                    logger.LogInformation("Order Id: {0}", result.Id);
                    logger.LogInformation("Intent: {0}", result.CheckoutPaymentIntent);
                    logger.LogInformation("Links:");
                    foreach (LinkDescription link in result.Links)
                    {
                        logger.LogInformation("\t{0}: {1}\tCall Type: {2}", link.Rel, link.Href, link.Method);
                    }

                    logger.LogInformation("Capture Ids: ");
                    // Each purchase unit can hold several captures, and each capture id is logged.
                    foreach (PurchaseUnit purchaseUnit in result.PurchaseUnits)
                    {
                        foreach (Capture capture in purchaseUnit.Payments.Captures)
                        {
                            logger.LogInformation("\t {0}", capture.Id);
                        }
                    }

                    //Get more information about the order by navigating the result
                    var resultBreakdown = result.PurchaseUnits[0].AmountWithBreakdown;

                    logger.LogInformation("Buyer:");
                    // Logs the payer's email and name from the captured order.
                    logger.LogInformation("\tEmail Address: {0}\n\tName: {1} {2}\n", result.Payer.Email, result.Payer.Name.GivenName, result.Payer.Name.Surname);
                    logger.LogInformation("Response JSON:\n{0}", PaypalHelper.ObjectToJSONString(result));
                }
                return response;
            }
            catch (Exception ioe)
            {
                // Unlike CreateOrder, any exception is logged here before it is rethrown.
                logger.LogError(ioe, "Paypal Capture Order Error");
                throw;
            }
        }

        /// <summary>
        /// Fetches an order by id with no exception handling, so PayPal errors reach the caller
        /// unlogged.
        /// </summary>
        public async Task<HttpResponse> GetOrder(string orderId, bool debug = false)
        {

            //Construct a request object and set desired parameters
            var request = new OrdersGetRequest(orderId);

            //Call API with your client and get a response for your call
            var response = await PaypalHelper.client(ClientID, ClientSecret, debug).Execute(request);

            //If call returns body in response, you can get the deserialized version from the result attribute of the response
            var result = response.Result<Order>();
            // These details go to the console, not the logger, and are written whether or not
            // debug is set.
            Console.WriteLine("Retrieved Order Status");
            Console.WriteLine("Status: {0}", result.Status);
            Console.WriteLine("Order Id: {0}", result.Id);
            Console.WriteLine("Links:");
            foreach (LinkDescription link in result.Links)
            {
                Console.WriteLine("\t{0}: {1}\tCall Type: {2}", link.Rel, link.Href, link.Method);
            }
  
            return response;
        }
    }
}

/*
 * Published after a user is created; the handler loads the user by id and asks the repository for
 * an email-confirmation token. It then builds a confirmation link on the given base Url and mails
 * that link to the user's address. AppName is used as the sender's display name.
 */
using MideLix.Core.Helpers;
using MideLix.Core.Repositories;
using Mediator;
using System;

namespace MideLix.Application.Data.User.Notification
{
    public class NewUserNotification:INotification
    {
        public string UserId { get; set; }
        public string Url { get; set; }
        public string AppName { get; set; }
        
    }

    public class NewUserNotificationHandler : INotificationHandler<NewUserNotification>
    {
        private readonly IUserRepository userRepository;
        private readonly IEmailHelper emailHelper;

        public NewUserNotificationHandler(IEmailHelper emailHelper, IUserRepository userRepository)
        {
            this.emailHelper = emailHelper;
            this.userRepository = userRepository;
        }

        public async ValueTask Handle(NewUserNotification notification, CancellationToken cancellationToken)
        {
            var user = await userRepository.GetUserById(notification.UserId);
            var token = await userRepository.GenerateEmailConfirmationTokenAsync(user);
            // Both the user id and the token are escaped with Uri.EscapeDataString, so characters
            // such as '+' or '/' in the token survive the query string. For example, "a+b" becomes
            // "a%2Bb".
            var confirmationLink = $"{notification.Url}/Account/ConfirmEmail?userId={Uri.EscapeDataString(notification.UserId)}&code={Uri.EscapeDataString(token)}";

            // The mail goes to one recipient only, the loaded user's Email, and the body is HTML
            // with the link inside an anchor tag.
            await emailHelper.SendMailAsync(
                    "Confirmacion de correo",
                    "noreply@mailer.example",
                    notification.AppName, // Display
                    new[] { user.Email }, // To
                    "Please confirm your account by clicking this link: <a href='" + confirmationLink + "'>link</a>");

        }
    }

}

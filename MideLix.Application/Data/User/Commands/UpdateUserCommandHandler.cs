/*
 * Updates a user account. The handler builds a User entity from the command and hands it, with the
 * Id, the OnlyPassword flag and the Password, to the user repository. The entity the repository
 * returns is mapped to a UserDto. When only the password changes, the handler also emails the
 * account holder through the email helper before returning.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;
using MideLix.Core.Helpers;
using MideLix.Core.Repositories;
using FluentValidation;
using Mediator;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MideLix.Application.Data.User.Commands
{
    public class UpdateUserCommandHandler : IRequestHandler<UpdateUserCommand, UserDto>
    {

        private readonly IUserRepository userRepository;
        private readonly IMapper mapper;
        private readonly IEmailHelper emailHelper;

        public UpdateUserCommandHandler(IUserRepository userRepository, IMapper mapper, IEmailHelper emailHelper)
        {
            this.userRepository = userRepository;
            this.mapper = mapper;
            this.emailHelper = emailHelper;
        }

        public async ValueTask<UserDto> Handle(UpdateUserCommand request, CancellationToken cancellationToken)
        {
            // UserName and Email both come from Correo, so the account's login name follows its
            // email address.
            Core.Entities.User newUser = new Core.Entities.User
            {
                UserName = request.Correo,
                Email = request.Correo,
                LastName = request.Apellido,
                Name = request.Nombre,
                Company = request.Company,
                PhoneNumber = request.PhoneNumber,
                ViewType = request.ViewType
            };

            // The flag and Password go to the repository alongside the entity. The entity the
            // repository returns, not the one built above, supplies the email recipient and the
            // name fields.
            newUser = await userRepository.UpdateUser(request.Id, newUser, request.OnlyPassword, request.Password);

            if (request.OnlyPassword)
            {

                // PasswordEmail is a pair. Item1 is passed first, and Item2 is the body template.
                // Its password, name and last-name placeholders are filled in before sending.
                await emailHelper.SendMailAsync(
                    emailHelper.PasswordEmail.Item1,
                    "no-responder@mail.example", "Contacto Servicio",
                    new string[] { newUser.Email },
                    emailHelper.PasswordEmail.Item2.Replace("%%password%%", request.Password).Replace("%%Nombre%%", newUser.Name).Replace("%%Apellido%%", newUser.LastName));

            }

            return mapper.Map<UserDto>(newUser);
        }

    }
}

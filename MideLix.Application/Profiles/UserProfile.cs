/*
 * Maps User to UserDto, renaming the entity's English fields to the DTO's names and reducing the
 * role, payment and plan collections to single values. Each collection member takes the first
 * matching item, so the order in which a collection is loaded decides which item wins.
 */
using AutoMapper;
using MideLix.Application.Dtos;
using MideLix.Core.Entities;

namespace MideLix.Application.Profiles;

/// <summary>
/// Users and roles. UserDto carries the Spanish names of the entity's fields, the first role's
/// name, and the current (not deleted) plan row.
/// </summary>
public class UserProfile : Profile
{
    public UserProfile()
    {
        CreateMap<User, UserDto>()
            .ForMember(d => d.Correo, opt => opt.MapFrom(s => s.Email))
            .ForMember(d => d.Nombre, opt => opt.MapFrom(s => s.Name))
            .ForMember(d => d.Apellido, opt => opt.MapFrom(s => s.LastName))
            .ForMember(d => d.Role, opt => opt.MapFrom(s => s.UserRoles.Select(ur => ur.Role.Name).FirstOrDefault()))
            .ForMember(d => d.IsConfirmed, opt => opt.MapFrom(s => s.EmailConfirmed))
            .ForMember(d => d.IdPendingPayment, opt => opt.MapFrom(s => s.Payment.Where(p => p.PagoPendiente).Select(p => (int?)p.Id).FirstOrDefault()))
            .ForMember(d => d.AvailableCertificates, opt => opt.MapFrom(s => s.UserPlans.Where(p => !p.Deleted).Select(p => p.AvailableCertificates).FirstOrDefault()))
            .ForMember(d => d.ActivePlan, opt => opt.MapFrom(s => s.PlanId))
            .ForMember(d => d.LockDateTime, opt => opt.MapFrom(s => s.LockoutEnd))
            .ForMember(d => d.RegisterDate, opt => opt.MapFrom(s => s.CreatedAt))
            .ForMember(d => d.UserPlans, opt => opt.MapFrom(s => s.UserPlans.FirstOrDefault(p => !p.Deleted)));

        CreateMap<UserPlans, UserPlansDto>();

        CreateMap<Role, RoleDto>();
    }
}

/*
 * Plan codes as enums: PlansDisena values rise by three from 2 and PlansDPlus values rise by three
 * from 3, so the two enums never share a value.
 */
namespace MideLix.Core.Common.Constants;

public enum Plans
{
    CONOSE = 1,
    DISENA = 2,
    DISENA_PLUS = 3
}

public enum PlansDisena
{
    IND = 2,
    ILM = 5,
    ILT = 8,
    ILS = 11,
    ILA = 14,
    PPA = 17,
    PPI = 20,
    PPR = 23,
    PPT = 26
}

public enum PlansDPlus
{
    IND = 3,
    ILM = 6,
    ILT = 9,
    ILS = 12,
    ILA = 15,
    PPA = 18,
    PPI = 21,
    PPR = 24,
    PPT = 27
}

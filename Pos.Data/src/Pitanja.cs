/*
 * Declares two user enums whose first member is zero, with each later member one higher.
 */
namespace Pos.Data
{
    // Korisnik
    public enum UserStatus    {Nepoznat=0, Neaktivan, Aktivan}
    public enum UserType      {Nepoznat=0,Kasir, Menadžer}

}

using System;
namespace Valdeto.Mig.Enums
{
    /// <summary>
    /// The values are powers of two, so modes combine, e.g. MIG|SSP = 6.
    /// </summary>
    [Flags]
    public enum codeMode : short
    {
        None=0,
        STAR=1,
        MIG=2,
        SSP=4,
        INFO=8,
        FCSM=16
    }

    public enum codeFormatMIG
    {
        None = 0,
        RKI =1,
        RND =2,
        TRF =3,
        NFD=4
    }
    public enum codeFormatINFO
    {
        None =0,
        INFO = 1
    }
    public enum codeFormatSTAR
    {
        None = 0,
        STAR = 1
    }
    public enum codeFormatSSP
    {
        None = 0,
        SSP = 1
    }
    /// <summary>
    /// These numbers differ from codeMode (STAR is 1 there, 5 here), so a cast between them
    /// mismatches.
    /// </summary>
    public enum codeFormat
    {
        None=0,
        RKI=1,
        RND=2,
        TRF=3,
        SSP=4,
        STAR=5,
        INFO=6,
        NFD=7,
        FCSM= 8
    }
}

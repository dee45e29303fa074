using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using rzdcxLib;

namespace QuanoLia
{
public enum TRIAL_TYPE
{
    TRIAL_TYPE_TIME = 200,
    TRIAL_TYPE_RUNS = 201
}

/// <summary>
/// Licence states use 100–105 and trial kinds use 200–201. Because the ranges do not overlap, a
/// stored integer cannot be mistaken for the wrong enum.
/// </summary>
public enum LICENSE_TYPE
{
    LICENSE_TYPE_PERMANENT = 100,

    LICENSE_TYPE_TRIAL = 101,
    LICENSE_TYPE_EXPIRED = 102,

    LICENSE_TYPE_CORRUPTED = 103,
    LICENSE_TYPE_MISSING = 104,
    LICENSE_TYPE_UNKNOWN = 105
}
public enum PathToLicense
{
    UserData, EXEFolder, ProgramData
}

/// <summary>
/// ACTIVATED is 0, so any non-zero code means activation did not complete plainly.
/// </summary>
public enum ACTIVATION_ERROR_CODES
{
    ACTIVATED = 0,
    SERIAL_NOT_RECOGNISED = 1,//serial number for this product not recognised
    TRIAL_LICENSE_BUY = 2,//the user should buy a license
    EXPIRED_LICENSE_BUY = 3,//the license is expired
    TOO_MANY_VALIDATIONS = 4,//too many validations on the same computer
    INVALID_SERIAL = 5,
    NEED_MANUAL_VALIDATION = 6,
    RUN_COUNT_INCREMENTED = 7,
    RUN_COUNT_NOT_INCREMENTED = 8
}
}

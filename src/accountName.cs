/*
 * Declares an enum with seven account name values.
 */
using UnityEngine;

public enum AccountName
{
    /// <summary>
    /// Values are implicitly numbered zero to six in this order.
    /// </summary>
    JalvaNex,
    GarleTec,
    BrameFen,
    TalriZa,
    BrataLio,
    SelvaLin,
    RenbeBex
}

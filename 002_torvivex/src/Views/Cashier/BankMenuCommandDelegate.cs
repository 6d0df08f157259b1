/*
 * Callback signatures for cashier bank selection, withdrawal and deposit views. Several pass bank
 * data as string lists, and one passes an untyped object.
 */
using System;
using System.Collections.Generic;

namespace torvivex.Views.Cashier
{
    public delegate void BankMenuCommandDelegate(List<string> objCommandParameter, List<string> BankName);
    public delegate void WithdrawBankMenuCommandDelegate(List<string> ObjBankDetails);
    /// <summary>
    /// Takes bank names together with a separate list of integer indexes.
    /// </summary>
    public delegate void SavedBankMenuCommandDelegate(List<string> ObjBankName,List<int> index);
    public delegate void SelectDeposiBankCommandDelegate(Object objBank);
    public delegate void RefreshWithdrawTabDelegate();
    public delegate void DisableAcctNumFieldWithDrawDelegate();
}

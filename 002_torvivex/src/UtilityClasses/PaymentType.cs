/*
 * Payment provider codes numbered from 1: PayUMoney 1, EaseBuzz 2, PayTM 3.
 */
namespace torvivex.UtilityClasses
{
    public enum PaymentType
    {
        PayUMoney = 1,
        EaseBuzz,
        PayTM
    }
}

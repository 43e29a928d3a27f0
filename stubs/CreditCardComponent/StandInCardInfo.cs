// Stand-in for the native component's card info object, which needs COM. It carries no data of its
// own: a card is known by its object, as the gateway stand-in keeps balances per card object.
using CreditCardLib;

namespace CreditCardComponent
{
    public class StandInCardInfo : ICreditCardInfo
    {
    }
}

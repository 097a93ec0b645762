// The namespace Vikings, which PromocodeRewardContent imports; nothing of the tree is declared in it.
namespace Vikings
{
}

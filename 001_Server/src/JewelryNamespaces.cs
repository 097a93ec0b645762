// Namespaces that the jewellery screens (and LevelErrorBlock) import and use nothing from.
namespace Braredex.Common
{
}

namespace Braredex.Reflection
{
}

namespace Braredex.Vikings.SocialContacts
{
}

namespace Braredex.Vikings.SocialNetwork
{
}

namespace Braredex.Vikings.Server.Common
{
}

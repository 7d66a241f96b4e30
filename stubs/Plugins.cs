// Stand-in for the Facebook and Firebase plug-ins: the scripts only name their namespaces in
// `using` lines and call nothing in them.
namespace Facebook.Unity
{
}

namespace SgLib.Backend.Firebase
{
}

// The requests' "using PK;" names this namespace; nothing in it is used.
namespace PK
{
}

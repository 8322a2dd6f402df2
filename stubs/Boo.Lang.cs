// Stand-in for Unity's bundled Boo runtime: mainmenu only names the namespace, and calls nothing in it.
namespace Boo.Lang
{
}

// Stand-in for the TinyPle.Downloadable namespace of a download library: GameMenuController imports
// it and uses nothing from it, so the namespace alone is enough.
namespace TinyPle.Downloadable
{
}

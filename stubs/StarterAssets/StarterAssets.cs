// Stands in for the StarterAssets package: GameManager only imports its namespace.
namespace StarterAssets
{
	static class Namespace { }
}

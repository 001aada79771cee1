// Stand-in for the VacuumShaders TerrainToMesh asset (not that asset): GameController names its
// namespace in a using and calls nothing from it, so the namespace is empty.
namespace VacuumShaders.TerrainToMesh
{
}

namespace MILEZO.MOB.Core.DataLoader
{
  /// <summary>
  /// A data loader that fills the database with the bundled demo data: demo data loading runs only
  /// these, online data loading skips them.
  /// </summary>
  public interface IDemoDataLoader : IDataLoader
  {
  }
}

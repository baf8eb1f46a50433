/*
 * Data loader contract: Load fills caller-supplied results and returns tasks keyed by name; Unload
 * takes a writable unit.
 */
using MILEZO.MOB.Data.Integrity;
using MOB.Common.DB;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.DataLoader
{
  public interface IDataLoader
  {
    Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, System.Threading.CancellationTokenSource cts);

    void Unload(DatabaseUnitOfWork writableDb);
  }
}

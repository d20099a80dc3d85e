/*
 * Wraps Task.Run so a null delegate is a no-op: the void form completes at once and the generic
 * form returns default(T).
 */
using System.Threading.Tasks;
using System;

namespace NorvoNo
{
    public static class TplTask
    {
        public static async Task Run(Action action)
        {
            if (action != null)
            {
                await Task.Run(action);
            }
        }

        public static async Task<T> Run<T>(Func<T> func)
        {
            if (func != null)
            {
                return await Task.Run(func);
            }

            return default(T);
        }
    }
}

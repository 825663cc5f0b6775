/*
 * Wraps a single ZooplaCoUkUserData record in a property named data.
 */
using System.Dynamic;

namespace Obsalin
{
    public class ZooplaCoUkUser
    {

        public ZooplaCoUkUserData data { get; set; }
    }
}

/*
 * Setup contract through which a caller supplies the Random a message factory uses.
 */
using System;

namespace FENTATIA.Remote.Interfaces
{
    public interface IMessageFactory
    {
        void Init(Random random);
    }
}

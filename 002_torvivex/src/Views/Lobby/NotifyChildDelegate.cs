/*
 * Async callback that takes an untyped Object, which handlers must cast themselves.
 */
using System;

namespace torvivex.Views.Lobby
{
    using System.Threading.Tasks;
    public delegate Task NotifyChildDelegate(Object obj);
}

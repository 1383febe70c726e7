/*
 * Returns random doubles from a per-thread Random created on first use, so no Random is shared
 * between threads.
 */
using System;

namespace LicenseSystemLibrary.Core.Infrastructure;

internal static class RandomHelper
{
    [ThreadStatic]
    private static Random? _instance;

    public static double NextDouble() =>
        (_instance ??= new Random()).NextDouble();
}

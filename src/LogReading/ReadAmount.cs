namespace LogReading
{
    /// <summary>
    /// How much of a log the reader reads: the entries up to a number of days before the latest
    /// one (Default), or all of them.
    /// </summary>
    public enum ReadAmount
    {
        Default,
        All,
    }
}

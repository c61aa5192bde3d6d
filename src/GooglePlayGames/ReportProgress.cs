/*
 * Shape of a callback that reports progress for an id and answers with success.
 */
namespace GooglePlayGames {
    using System;

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

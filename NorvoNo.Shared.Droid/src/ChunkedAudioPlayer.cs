/*
 * Plays a list of recorded audio chunks back to back as one recording, using one Android
 * MediaPlayer at a time. Play sums the chunk durations, starts a polling timer and starts the
 * first chunk. Each MediaPlayer completion adds the finished chunk's duration to totalPlayed and
 * starts the next chunk. Progress is the fraction TotalPlayed / TotalDuration, raised by the timer
 * while audio is playing and on each chunk change. OnComplete runs after the last chunk, when a
 * later chunk fails to start, or from Release, and it raises Complete after tearing down the
 * timer.
 */
using Android.Content;
using Android.Media;
using Android.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Java.IO;

namespace NorvoNo.Shared.Droid;

public class ChunkedAudioPlayer
{
    public delegate void PlaybackProgressDelegate(float progress);

    /// <summary>
    /// Interval in milliseconds for the System.Timers.Timer that polls progress.
    /// </summary>
    private const int ProgressSampleRate = 200;

    private Context context;
    private MediaPlayer player;
    private IList<AudioRecordingChunk> chunks;
    private int currentIndex;
    private long totalDuration;
    /// <summary>
    /// Sum of the durations of the chunks already finished; TotalPlayed adds the current chunk's
    /// position on top of it.
    /// </summary>
    private long totalPlayed;
    private Timer progressTimer;

    public ChunkedAudioPlayer()
    {
    }
    public event PlaybackProgressDelegate Progress;

    public event EventHandler Complete;

    public bool Play(Context context, IList<AudioRecordingChunk> chunks)
    {
        this.context = context;
        this.chunks = chunks;

        this.totalDuration = chunks.Sum(chunk => chunk.Duration);
        this.totalPlayed = 0;

        // Start polling for updates
        this.progressTimer = new Timer(ProgressSampleRate);
        this.progressTimer.Elapsed += ProgressTimerElapsed;
        this.progressTimer.Start();

        // The result reflects only the first chunk; a later chunk that fails ends playback through
        // Complete instead.
        return this.PlayChunk(0);
    }

    public void Release()
    {
        this.ReleasePlayer();
        this.OnComplete();
    }

    public void Pause()
    {
        if (this.player is not null)
        {
            try
            {
                this.player.Pause();
            }
            catch
            {
            }
        }
    }

    public void Resume()
    {
        if (this.player is not null)
        {
            try
            {
                this.player.Start();
            }
            catch
            {
            }
        }
    }

    public long TotalDuration => this.totalDuration;

    public long TotalPlayed
    {
        get
        {
            var played = this.totalPlayed;
            if (this.player is not null)
            {
                // Example: with chunks of 3000 and 2000, and 500 played of the second, this gives
                // 3000 + 500 = 3500, which ReportProgress turns into 0.7.
                played += this.player.CurrentPosition;
            }
            return played;
        }
    }

    private bool PlayChunk(int index)
    {
        // Releasing first keeps at most one MediaPlayer alive and detaches the previous Completion
        // handler.
        this.ReleasePlayer();
        this.currentIndex = index;

        try
        {
            this.player = MediaPlayer.Create(this.context, Android.Net.Uri.FromFile(new File(this.chunks[this.currentIndex].FileName)));
            this.player.Completion += this.OnPlayerComplete;
            this.player.Start();
        }
        catch
        {
            this.ReleasePlayer();
            // A failed chunk only returns false; for a later chunk OnPlayerComplete then completes
            // the playback.
            return false;
        }
        return true;
    }

    private void OnPlayerComplete(object sender, EventArgs e)
    {
        if (this.currentIndex < this.chunks.Count - 1)
        {
            this.totalPlayed += this.chunks[this.currentIndex].Duration;
            if (this.PlayChunk(this.currentIndex + 1))
            {
                this.ReportProgress();
            }
            else
            {
                this.OnComplete();
            }
        }
        else
        {
            this.OnComplete();
        }
    }

    private void OnComplete()
    {
        this.ReleasePlayer();

        // Setting totalPlayed to the total makes the final Progress report 1, even when playback
        // stopped early through Release or a failed chunk.
        this.totalPlayed = this.totalDuration;

        // Stop the timer
        if (this.progressTimer is not null)
        {
            this.progressTimer.Elapsed -= ProgressTimerElapsed;
            this.progressTimer.Stop();
            this.progressTimer = null;
        }

        this.ReportProgress();
        this.Complete?.Invoke(this, EventArgs.Empty);
    }

    private void ReleasePlayer()
    {
        if (this.player is not null)
        {
            // Unsubscribing before Release stops a released player from calling back into
            // OnPlayerComplete.
            this.player.Completion -= this.OnPlayerComplete;
            this.player.Release();
            this.player = null;
        }
    }

    private void ProgressTimerElapsed(object sender, EventArgs e)
    {
        // Skipping ticks while paused or between chunks avoids repeating an unchanged progress
        // value.
        if (this.player is not null && this.player.IsPlaying)
        {
            this.ReportProgress();
        }
    }

    private void ReportProgress()
    {
        var progress = (float)this.TotalPlayed / (float)this.TotalDuration;
        this.Progress?.Invoke(progress);
    }
}

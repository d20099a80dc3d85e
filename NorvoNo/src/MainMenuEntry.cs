/*
 * Identifies a main menu item by its command, and for the entity commands (EntityList and
 * NewEntity) by its ObjectName too. Equals, == and != go through AreEqual, and ToString uses the
 * same split, so other commands compare and print by command alone.
 */
using System;
using System.Collections.Generic;

namespace NorvoNo
{
    public class MainMenuEntry : IEquatable<MainMenuEntry>
    {
        public MainMenuCommand Command { get; set; }

        public string ObjectName { get; set; }

        public bool AddNew { get; set; }

        public MainMenuEntry()
        {
        }

        /// <summary>
        /// Only non-entity commands are accepted here; entity entries are made with the
        /// parameterless constructor and their properties set afterwards.
        /// </summary>
        public MainMenuEntry(MainMenuCommand command)
        {
            if (entityCommands.Contains(command))
            {
                throw new ArgumentException($"Use the other constructor for entities", nameof(command));
            }

            Command = command;
        }

        public override bool Equals(object obj)
        {
            var mainMenuEntry = obj as MainMenuEntry;
            return mainMenuEntry != null && AreEqual(this, mainMenuEntry);
        }

        public bool Equals(MainMenuEntry other)
        {
            return (object)other != null && AreEqual(this, other);
        }

        private static bool AreEqual(MainMenuEntry a, MainMenuEntry b)
        {
            // ObjectName counts only when both sides are entity commands; in every other case just
            // the commands are compared, so different commands are never equal.
            if (entityCommands.Contains(a.Command) && entityCommands.Contains(b.Command))
            {
                return a.Command == b.Command && a.ObjectName == b.ObjectName;
            }
            else
            {
                return a.Command == b.Command;
            }
        }

        public static bool operator ==(MainMenuEntry a, MainMenuEntry b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return AreEqual(a, b);
        }

        public static bool operator !=(MainMenuEntry a, MainMenuEntry b)
        {
            return !(a == b);
        }

        /// <summary>
        /// With a null ObjectName the nullable arithmetic gives null and ?? returns 0 whatever the
        /// command; otherwise the result is (91 + command name hash) * 7 + ObjectName hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (unchecked(13 * 7 + Command.ToString().GetHashCode()) * 7 + ObjectName?.GetHashCode()) ?? 0;
        }

        public override string ToString()
        {
            if (entityCommands.Contains(Command))
            {
                return $"Command: {Command}, ObjectName: '{ObjectName}'";
            }
            else
            {
                return Command.ToString();
            }
        }

        /// <summary>
        /// The commands whose entries also carry an ObjectName; the constructor, AreEqual and
        /// ToString all check this list.
        /// </summary>
        private static List<MainMenuCommand> entityCommands = new List<MainMenuCommand>
        {
            MainMenuCommand.EntityList, MainMenuCommand.NewEntity
        };
    }
}

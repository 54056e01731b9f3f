/*
 * Message body carrying a configuration GUID and two rule sets for the report manager: one keyed
 * by integer item, one keyed by relationship-type string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.ReportManager.MessageBodies
{
    public class MsgBodyReportManagerSetupInput : IBody
    {
        /// <summary>
        /// Starts with empty dictionaries so the message factory can add rules without null checks.
        /// ConfigurationGuid defaults to the text form of Guid.Empty.
        /// </summary>
        public MsgBodyReportManagerSetupInput()
        {
            ItemRules = new Dictionary<int, Rule>();
            RelationshipRules = new Dictionary<string, Rule>();
            ConfigurationGuid = Guid.Empty.ToString();
        }

        [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
        public string ConfigurationGuid { get; set; }

        /// <summary>
        /// Regras dos itens
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
        public IDictionary<int, Rule> ItemRules { get; set; }

        /// <summary>
        /// Regras dos tipos de relacionamento
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
        public IDictionary<string, Rule> RelationshipRules { get; set; }
    }
}

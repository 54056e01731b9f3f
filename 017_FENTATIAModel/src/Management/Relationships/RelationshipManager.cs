using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Relationships.Tokens.Request;
using FENTATIA.Model.Management.Relationships.Tokens.Response;

namespace FENTATIA.Model.Management.Relationships
{
    /// <summary>
    /// Keeps the relationships the database window edits and links the signals of the installation
    /// to them by name. A signal's link is its Relationship, saved with the project; the names the
    /// signals use are the system relationships, the user adds, edits and deletes the others.
    /// </summary>
    public class RelationshipManager : Manager
    {
        private readonly List<Relationship> _relationships = new List<Relationship>();

        public static RelationshipManager Instance { get; } = new RelationshipManager();

        private RelationshipManager()
        {
        }

        #region Calls

        /// <summary>
        /// Starts with no relationship.
        /// </summary>
        public void Init()
        {
            Reset();
        }

        /// <summary>
        /// Adds a system relationship for each name a signal of the installation uses and no
        /// relationship has yet.
        /// </summary>
        public void Update()
        {
            lock (_relationships)
            {
                foreach (var name in GetSignalsWithRelationship().Values.Distinct())
                {
                    if (_relationships.All(r => r.RelationshipName != name))
                        _relationships.Add(new Relationship(name));
                }
            }
        }

        public GetRelationshipsResponse GetRelationships()
        {
            return ProcessToken(new GetRelationshipsRequest()) as GetRelationshipsResponse;
        }

        public void Add(IList<Relationship> relationships)
        {
            lock (_relationships)
            {
                _relationships.AddRange(relationships);
            }
        }

        /// <summary>
        /// Deletes the user relationships of these names; a system relationship stays.
        /// </summary>
        public void Delete(IList<string> relationshipNames)
        {
            lock (_relationships)
            {
                _relationships.RemoveAll(r => r.IsUserDefine && relationshipNames.Contains(r.RelationshipName));
            }
        }

        /// <summary>
        /// Links each signal, by id, to the relationship of that name.
        /// </summary>
        public void UpdateSignals(IDictionary<int, string> signalsWithRelationship)
        {
            foreach (var pair in signalsWithRelationship)
            {
                if (CurInstallation[pair.Key] is Signal signal)
                    signal.Relationship = pair.Value;
            }
        }

        #endregion Calls

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case GetRelationshipsRequest request:
                    lock (_relationships)
                    {
                        return new GetRelationshipsResponse(request, _relationships.ToList(), GetSignalsWithRelationship());
                    }
            }

            return null;
        }

        protected override void OnReset()
        {
            lock (_relationships)
            {
                _relationships.Clear();
            }
        }

        private static IDictionary<int, string> GetSignalsWithRelationship()
        {
            return Installation.Installation.GetInstance().AllSignals
                .Where(s => !string.IsNullOrEmpty(s.Relationship))
                .GroupBy(s => s.UId)
                .ToDictionary(g => g.Key, g => g.First().Relationship);
        }
    }
}

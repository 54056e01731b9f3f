/*
 * Dumps the options held by the OptionManager singleton as a semicolon-separated table, one row
 * per asset. Each option supplies the leading columns: owner id, owner name from the installation,
 * and option system name. Its managed assets supply the rest, formatted by type in GetAssetInfo.
 */
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetOptionAndParameterDump : BaseShellCommand
    {
        public GetOptionAndParameterDump(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "GetOptionAndParameterDump(): Dump options stored in the option manager for parameters v2";
        }

        protected override void OnExecute()
        {
            var optMan = OptionManager.Instance;
            NotifyProgress("FxId; FxName; AggregatorSystenName; AssetSystemName; AssetValue; AssetMin; AssetMax");
            
            // ToList takes a snapshot, so the loop walks a fixed list.
            var options = optMan.Options.ToList();
            foreach (var opt in options)
            {
                GetText(opt);
            }
        }

        private void GetText(OptionBase opt)
        {
            // The owner name comes from the installation singleton, indexed by the option's
            // OwnerId.
            string fxname =  Installation.Installation.GetInstance()[opt.Identifier.OwnerId].Name;

            string headerrow = string.Format("{0}; {1}; {2}; ", opt.Identifier.OwnerId,fxname, opt.Identifier.SystemName);

            // The option is used as an AssetsAggregator to reach its managed assets; an option
            // with no assets prints nothing, not even its header.
            AssetsAggregator agg =opt;
            var assets = agg.GetManagedAssets();
            foreach (Asset asset in assets)
            {
                NotifyProgress(headerrow+GetAssetInfo(asset));
            }
        }

        private string GetAssetInfo(Asset asset)
        {
            // The type tests run in order and the first match decides the format; integer assets
            // print value, min and max as plain numbers.
            if (asset is AssetInt)
            {
                AssetInt assetint = asset as AssetInt;
                 

                return assetint.Name+"; "+assetint.Value.ToString()+"; " +assetint.Min.ToString()+ "; "+assetint.Max.ToString();
            }
            

          if (asset is AssetDouble)
            {
                AssetDouble someasset = asset as AssetDouble;

                // The ".00" format keeps two decimals and forces no leading zero, so 3.14159
                // prints as "3.14" and 0.5 as ".50", using the current culture's separator.
                return someasset.Name + "; " + someasset.Value.ToString(".00") + "; " + someasset.Min.ToString(".00") + "; " +someasset.Max.ToString(".00");
            }
            
            if (asset is AssetBool)
            {
                AssetBool remcmdassetbool = asset as AssetBool;

                // Boolean assets have no range, so the min and max columns are filled with dashes.
                return remcmdassetbool.Name + "; " + remcmdassetbool.Value.ToString() + "; " + "--- ; ---";
            }
            if (asset is AssetDateTime)
            {
                AssetDateTime remcmdasset = asset as AssetDateTime;

                return remcmdasset.Name + "; " + remcmdasset.Value.ToString() + "; " + remcmdasset.Min.ToString() + "; " + remcmdasset.Max.ToString();
            }
            if (asset is AssetObject)
            {
                AssetObject someasset = asset as AssetObject;

                // Object assets print their formatted text between markers, with dashes for the
                // missing range.
                return someasset.Name + "; <<: " + someasset.GetAsFormattedText() + " :>>;  --- ; ---";
            }
            
            // Any other asset type still produces a row, with a fixed note in place of the values.
            return asset.Name+"; Unable to describe!!";
        }
    }
}

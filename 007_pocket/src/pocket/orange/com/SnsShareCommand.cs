/*
 * A command whose Execute calls ShareWithPhoto, receiving SnsInfo and a SharePhotoResultSignal by
 * injection. SnsShareSignal carries an SnsInfo.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class SnsShareCommand : Command
    {
        [Inject]
        public SharePhotoResultSignal SharePhotoResultSignal { get; set; }

        [Inject]
        public SnsInfo Info { get; set; }

        public override void Execute()
        {
            ShareWithPhoto();
        }

        private void ShareWithPhoto()
        {
        }
    }
}

public class SnsShareSignal : Signal<SnsInfo>
{
}

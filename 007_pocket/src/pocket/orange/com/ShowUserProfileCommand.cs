/*
 * StrangeIoC command whose injected Uin holds the player id supplied when the command is
 * triggered.
 */
using strange.extensions.command.impl;

namespace pocket.orange.com
{
    public class ShowUserProfileCommand : Command
    {
        [Inject]
        public uint Uin
        {
            get;
            set;
        }

        public override void Execute()
        {
            
        }
    }
}

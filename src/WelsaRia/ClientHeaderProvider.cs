/*
 * Defines a chainable header layer in which each provider owns an ordered array of line parsers
 * and may wrap an inner provider that handles the lines after its own. While reading, parseLine
 * and skipReadLine step through the local parsers by LineCtr and then pass any further lines to
 * the inner provider. Writing is left to subclasses through willProvideLine and provideLine. Call
 * start before each pass to reset the counter. IsNewFile, which turns off parsing, is pushed down
 * the whole chain.
 */
using System;
using Selmerix.Localization;

namespace WelsaRia
{
    public abstract class ClientHeaderProvider {
        protected delegate Msg LineParser(string line );
        private LineParser[] parseLineCall ;

        public abstract bool willProvideLine();
        public abstract string provideLine();
        protected void setParseLineCalls(LineParser[] parseLineCall) {
            if( parseLineCall == null ) {
                throw new ArgumentNullException();
            }
            this.parseLineCall = parseLineCall ;
        }

        private int lineCtr ;
        private Boolean isNewFile ;

        protected int LineCtr { get { return lineCtr; } set { lineCtr = value; } }
        public Boolean IsNewFile { 
            get { return isNewFile;} 
            // Setting the flag also sets it on the inner provider, and from there on down the
            // chain.
            set { 
                isNewFile = value; 
                if( InnerProvider != null ) {
                    InnerProvider.IsNewFile = value;
                }
            }
        }

        private readonly ClientHeaderProvider innerProvider;

        protected ClientHeaderProvider InnerProvider { get { return innerProvider; } }
        protected ClientHeaderProvider(ClientHeaderProvider innerProvider) {
            this.innerProvider = innerProvider;
        }

        protected ClientHeaderProvider() {
            innerProvider = null;
        }

        protected ClientHeaderProvider( ClientHeaderProvider innerProvider, LineParser[] parseLineCall ) {
            this.innerProvider = innerProvider;
            this.parseLineCall = parseLineCall ;
        }

        public virtual void start() {
            // Resets only this level's counter; a subclass must reset the inner provider itself,
            // as HeaderProvider.start does.
            lineCtr = 0 ;
        }

        public virtual Boolean willParseLine(){
            if( IsNewFile ) return false ;
            LineParser[] lpc = parseLineCall ;
            // With two local parsers and LineCtr at 2, this is true only while the inner provider
            // still expects lines.
            bool anyMore = ( lineCtr < lpc.Length ) || (innerProvider != null && innerProvider.willParseLine());
            return anyMore;
        }
        public virtual Msg parseLine(string line){
            if( lineCtr >= parseLineCall.Length ){
                if( InnerProvider==null ){
                    // Reached when every local parser has run and no inner provider exists to take
                    // the extra line.
                    throw new InvalidOperationException(string.Format("The number of calls to parseLine ({0}) exceeds the number of lines expected ({1})",lineCtr+1,parseLineCall.Length));
                }
                return InnerProvider.parseLine(line);
            }
            return parseLineCall[lineCtr++](line);
        }
        public virtual void skipReadLine() {
            if( lineCtr >= parseLineCall.Length ){
                if( innerProvider != null) {
                    innerProvider.skipReadLine();
                }
            } else {
                lineCtr++ ;
            }
        }
    }
}

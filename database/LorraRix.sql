-- Issue 4 (026): the warehouse's picking locations of each article.
CREATE TABLE UBICACION (PR_COD varchar(20) NOT NULL, UB_ID int NOT NULL, UB_DETAL varchar(20), PRIMARY KEY (PR_COD, UB_ID));

CREATE TABLE `catreceptorcontacto_tmp`(
  `IdReceptor` int(11) DEFAULT NULL,
  `RFC` varchar(100) DEFAULT NULL,
  KEY `IdReceptor` (`IdReceptor`),
  KEY `RFC` (`RFC`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci